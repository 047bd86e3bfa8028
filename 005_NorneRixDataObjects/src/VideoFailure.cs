/*
 * Adds no members: a VideoFailure is a StorageResourceFailure told apart only by its type.
 */
namespace NorneRix.DataObjects
{
    public class VideoFailure : StorageResourceFailure
    {
    }
}
