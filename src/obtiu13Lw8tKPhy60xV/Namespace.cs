// Named by using directives only; no type of it is used.
namespace obtiu13Lw8tKPhy60xV
{
}
