namespace QpYsVyh3PcZA29rDGYB
{
}
