// Named by using directives only; no type of it is used.
namespace rD3wCTj39QAih32LmTl
{
}
