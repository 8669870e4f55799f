namespace Qb9wDbBor8P4PO1cpZV
{
}
