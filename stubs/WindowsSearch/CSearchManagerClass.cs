// Stands in for Microsoft.Search.Interop (Windows Search interop): the search manager class. Windows Search is a
// Windows service that is not on this machine, so creating the class fails as it does where the service is not
// installed: COMException 0x80040154, class not registered.
using System.Runtime.InteropServices;

namespace Microsoft.Search.Interop
{
    public class CSearchManagerClass : CSearchManager
    {
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        public CSearchManagerClass()
        {
            throw NotRegistered();
        }

        public CSearchCatalogManager GetCatalog(string pszCatalog)
        {
            throw NotRegistered();
        }

        private static COMException NotRegistered()
        {
            return new COMException("Class not registered (Windows Search is not installed)", REGDB_E_CLASSNOTREG);
        }
    }
}
