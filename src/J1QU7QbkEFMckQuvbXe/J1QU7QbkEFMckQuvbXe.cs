// Named by using directives; it declares no types of its own.
namespace J1QU7QbkEFMckQuvbXe
{
}
