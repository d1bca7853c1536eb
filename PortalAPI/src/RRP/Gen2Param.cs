/*
 * Plain holder for Gen2 Select and Query inventory settings, with field meanings as given in the
 * comments beside them.
 */
namespace PortalAPI.Protocol.RRP
{
    public class Gen2Param
    {
        public byte Select_Target;	// Select指令的Target字段
        public byte Select_Action;	// Select指令的Action字段
        public bool Select_IsTruncate;	// 0：普通盘存，1：辅助盘存
        public bool IsAutoQ;	// 0：Q值不变;1:Q值自动调整
        public byte StartQ;	// 自动调整Q初始值
        public byte MinQ;	// Q值下限
        public byte MaxQ;	// Q值上限
        public byte Query_DR;	// （自动分频Query的DR字段，0x01：64/3，0x02：8）对指定频率的，分频固定无需指定
        public byte Query_M;	// （自动分频Query的M字段
        public byte Query_TRext;	// 是否使用扩展前导
        public byte Query_Sel;	// Query指令的Sel字段
        public byte Query_Session;	// Query指令的Session字段
        public byte Query_Target;	// Query指令的Target字段
        public byte LinkFrequency;	// 指定频率设置（参考表格：Gen2标签支持的速率列表）
    }
}
