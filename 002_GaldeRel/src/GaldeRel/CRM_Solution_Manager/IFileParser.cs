/*
 * Contract mapping one string to another; implementers define the transformation.
 */
namespace GaldeRel.CRM_Solution_Manager
{
    public interface IFileParser
    {
        string Parse(string s);
    }
}
