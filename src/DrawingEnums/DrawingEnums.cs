namespace DrawingEnums
{
}
