namespace juaHqThrOlbUJ9P1bON
{
}
