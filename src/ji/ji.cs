// Named by using directives; it declares no types of its own.
namespace ji
{
}
