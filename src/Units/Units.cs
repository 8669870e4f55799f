namespace Units
{
}
