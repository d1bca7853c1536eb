/*
 * Builds a protocol reader by reflection from a protocol name and the reader's name.
 */
using System;

namespace PortalAPI
{
    class ReaderFactory
    {
        /// <summary>
        /// create reader.
        /// </summary>
        /// <param name="protocol"></param>
        /// <param name="readerName"></param>
        /// <returns></returns>
        public static IReader CreateReader(string protocol, string readerName)
        {
            IReader reader = null;

            try
            {
                // The name is built by convention, so "LRP" gives "PortalAPI.Protocol.LRP.Reader".
                // With throwOnError set, a missing type throws instead of returning null. The type
                // needs a public constructor taking one string, and must implement IReader or the
                // cast throws.
                Type type = Type.GetType("PortalAPI.Protocol." + protocol + ".Reader", true);
                reader = (IReader)Activator.CreateInstance(type, readerName);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return reader;
        }    
    }
}
