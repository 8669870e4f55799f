namespace Presets
{
}
