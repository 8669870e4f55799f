namespace t60AFlhWUIJ222IP9Ia
{
}
