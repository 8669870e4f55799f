namespace WorksheetData
{
}
