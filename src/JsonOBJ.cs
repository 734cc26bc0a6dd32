// UIStartPage imports JsonOBJ but uses nothing from it; this empty declaration lets the import resolve.
namespace JsonOBJ
{
}
