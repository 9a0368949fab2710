/*
 * Holds the first and current publication years as string constants.
 */
namespace ZenriVel
{
    static class AssemblyConstants
    {
        public const string FirstPublicationYear = "2015";
        public const string CurrentPublicationYear = "2018";
    }
}
