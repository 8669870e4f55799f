namespace le
{
}
