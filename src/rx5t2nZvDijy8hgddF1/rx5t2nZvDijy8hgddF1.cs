namespace rx5t2nZvDijy8hgddF1
{
}
