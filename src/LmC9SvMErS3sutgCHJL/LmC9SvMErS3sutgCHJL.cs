namespace LmC9SvMErS3sutgCHJL
{
}
