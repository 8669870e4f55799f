// Named by using directives only; no type of it is used.
namespace CLc8bofHmqxqS1sR8Iv
{
}
