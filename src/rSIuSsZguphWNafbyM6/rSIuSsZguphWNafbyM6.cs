namespace rSIuSsZguphWNafbyM6
{
}
