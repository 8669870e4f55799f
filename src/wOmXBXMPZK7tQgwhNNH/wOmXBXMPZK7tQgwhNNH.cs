namespace wOmXBXMPZK7tQgwhNNH
{
}
