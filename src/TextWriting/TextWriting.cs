namespace TextWriting
{
}
