namespace kg
{
}
