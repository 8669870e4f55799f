namespace Q1EbJrFNuTPAvjHp0hi
{
}
