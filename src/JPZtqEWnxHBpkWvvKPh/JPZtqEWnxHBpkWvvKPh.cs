namespace JPZtqEWnxHBpkWvvKPh
{
}
