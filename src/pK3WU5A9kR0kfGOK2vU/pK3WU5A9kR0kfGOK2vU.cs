namespace pK3WU5A9kR0kfGOK2vU
{
}
