namespace fp
{
}
