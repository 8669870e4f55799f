// Named by using directives only; no type of it is used.
namespace JqV3Y8F4fbbsvtQQYmL
{
}
