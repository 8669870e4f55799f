namespace D5Z10IunoGNoaDInkj8
{
}
