namespace Anchors
{
}
