/*
 * Result payload of a business request: a text parameter, a success flag and a product model.
 */
namespace ContinuityAppControlCenter.EventMessage
{
    public class Business
    {
        public string Param
        {
            set;
            get;
        }

        public bool Success;

        public string ProductModel = string.Empty;
    }
}
