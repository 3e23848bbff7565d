/*
 * A named graph vertex that gets its own new stripe ID when it is created.
 */
namespace zalbeLia.SignalPathGraph
{
    public class Node
    {
        private string name;
        public string Name
        {
            get { 
                return name;  
            }
            set {

                name = value;
            }
        }
        public MStripeID Id = new ManagedStripeID();
    }
}
