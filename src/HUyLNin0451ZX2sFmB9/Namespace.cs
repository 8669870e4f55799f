// Named by using directives only; no type of it is used.
namespace HUyLNin0451ZX2sFmB9
{
}
