namespace kAmxwHBdv9BfKofh9BY
{
}
