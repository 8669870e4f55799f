namespace TZLNPdhXWHe81qkg5Z2
{
}
