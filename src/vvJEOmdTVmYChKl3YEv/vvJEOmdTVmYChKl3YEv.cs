namespace vvJEOmdTVmYChKl3YEv
{
}
