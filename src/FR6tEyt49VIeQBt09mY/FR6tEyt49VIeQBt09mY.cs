namespace FR6tEyt49VIeQBt09mY
{
}
