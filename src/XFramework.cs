// Five files import XFramework but use nothing from it; this empty declaration lets the import resolve.
namespace XFramework
{
}
