namespace Order.Common
{
    public partial class RequestForContractTermination
    {
        /// <summary>The request's ID under its other spelling.</summary>
        public int Id
        {
            get { return ID; }
        }
    }
}
