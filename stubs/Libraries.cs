// Stand-in for the maker's other libraries and for Excel's interop assembly, neither of which can be had
// here. The program names them in using lines and in two type names only and calls nothing in them, so
// the namespaces are empty and the Excel types have no members.
namespace WindowsControlLibrary2 { }

namespace TotalFunc { }

namespace Care_Test { }

namespace Microsoft.Office.Interop.Excel
{
    public class Application { }

    public class Range { }
}
