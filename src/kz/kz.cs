namespace kz
{
}
