namespace Escher
{
}
