namespace fsh3ANukZHTkT3OY9lD
{
}
