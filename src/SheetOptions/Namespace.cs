// Named by using directives only; no type of it is used.
namespace SheetOptions
{
}
