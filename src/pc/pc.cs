namespace pc
{
}
