// Named by using directives only; no type of it is used.
namespace tI7KrWAu8oiGkpTAkfD
{
}
