// Named by using directives only; no type of it is used.
namespace TKNO1SfNXePaKm9p6OR
{
}
