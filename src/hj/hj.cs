namespace hj
{
}
