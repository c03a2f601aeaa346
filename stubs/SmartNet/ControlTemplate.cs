// Stand-in for SmartNet.Machine.ControlTemplate (the maker's printer template entry): a named template file.
namespace SmartNet.Machine
{
    public class ControlTemplate
    {
        public string Name { get; set; } = "";

        public string FilePath { get; set; } = "";

        public override string ToString()
        {
            return Name;
        }
    }
}
