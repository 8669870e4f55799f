namespace YdKfZihc2Ex3oa8TqB4
{
}
