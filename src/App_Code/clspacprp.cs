/*
 * Holds one pac row; clspac uses it both for statement parameters and for the rows it reads back.
 */
namespace elterio
{
    public class clspacprp
    {
        public int pid { get; set; }
        public string pname { get; set; }
        public string pabt { get; set; }
        public string psch { get; set; }
        public string pinc { get; set; }
        public string pdur { get; set; }
        public string pex { get; set; }
        public string ppic { get; set; }
    }
}
