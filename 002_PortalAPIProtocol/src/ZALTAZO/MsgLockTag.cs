namespace PortalAPI.Protocol.ZALTAZO
{
}
