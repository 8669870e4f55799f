namespace abP5DMqoUqSuy3n8qnU
{
}
