/*
 * Supplies a fixed template directory name as a hard-coded string.
 */
namespace RENLAVO
{
    public class DDMacro
    {

        public static string GetMBML模板单目录()
        {
            return "VIVO";
        }
    }
}
