namespace Keys
{
}
