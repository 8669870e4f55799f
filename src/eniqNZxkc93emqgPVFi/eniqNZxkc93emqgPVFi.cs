namespace eniqNZxkc93emqgPVFi
{
}
