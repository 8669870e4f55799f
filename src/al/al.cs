namespace al
{
}
