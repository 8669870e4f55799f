namespace PI9mZwWojynCJwZsLyx
{
}
