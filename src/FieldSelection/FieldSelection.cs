namespace FieldSelection
{
}
