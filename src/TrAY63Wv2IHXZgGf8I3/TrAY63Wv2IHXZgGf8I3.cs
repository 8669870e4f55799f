namespace TrAY63Wv2IHXZgGf8I3
{
}
