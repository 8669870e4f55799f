// Named by using directives only; no type of it is used.
namespace FdLBbjfxQ2N4pT96aLE
{
}
