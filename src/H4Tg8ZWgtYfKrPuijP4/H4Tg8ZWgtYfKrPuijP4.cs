// Named by using directives; it declares no types of its own.
namespace H4Tg8ZWgtYfKrPuijP4
{
}
