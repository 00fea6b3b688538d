namespace RenbeRio.Modules
{
    /// <summary>
    /// Succour (relief money) state kept for the hall: whether the no-gold toast is still due.
    /// </summary>
    public class JYSuccourMoneyModel : BaseModel
    {
        public static readonly JYSuccourMoneyModel Singleton = new JYSuccourMoneyModel();

        public bool IsShowNoGoldToast = true;

        private JYSuccourMoneyModel()
        {
        }
    }
}
