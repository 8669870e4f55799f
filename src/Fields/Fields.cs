namespace Fields
{
}
