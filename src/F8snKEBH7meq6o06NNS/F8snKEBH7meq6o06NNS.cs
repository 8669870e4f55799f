namespace F8snKEBH7meq6o06NNS
{
}
