namespace Paths
{
}
