// Named by using directives only; no type of it is used.
namespace wqxZ4qpvC1QgdO7Js8N
{
}
