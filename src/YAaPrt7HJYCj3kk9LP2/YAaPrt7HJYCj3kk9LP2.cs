// Named by using directives; it declares no types of its own.
namespace YAaPrt7HJYCj3kk9LP2
{
}
