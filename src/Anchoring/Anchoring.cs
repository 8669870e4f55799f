namespace Anchoring
{
}
