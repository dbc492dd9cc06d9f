/*
 * Holds an operator id fixed at construction and read back through Operid.
 */
namespace OESLibrary
{
    public class Operator
    {
        private string operid;

        public Operator(string operid)
        {
            this.operid = operid;
        }

        public string Operid
        {
            get => 
                this.operid;
        }
    }
}
