namespace Hosting
{
}
