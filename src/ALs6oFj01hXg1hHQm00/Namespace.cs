// Named by using directives, and as the qualifier of GroupMember, whose owner declares it here.
namespace ALs6oFj01hXg1hHQm00
{
}
