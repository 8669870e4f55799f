namespace RktN4dWk5uxVVEWEixG
{
}
