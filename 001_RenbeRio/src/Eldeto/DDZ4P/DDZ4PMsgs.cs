namespace Eldeto.DDZ4P
{
    public partial class DDZ4PMsgs
    {
        // 点数种类数: 3..2 与大小王, CCardPile.CardSums 的长度
        public const int dMaxCardVariety = 15;
    }
}
