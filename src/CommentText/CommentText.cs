namespace CommentText
{
}
