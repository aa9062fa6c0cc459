// Stands in for Redemption (the Outlook/MAPI library): plain, search or root folder.
namespace Redemption
{
    public enum rdoFolderKind
    {
        fkGeneric,
        fkSearch
    }
}
