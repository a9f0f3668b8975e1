/*
 * Roslyn syntax rewriter whose overrides for class declarations, namespace declarations and region
 * directives each pass the node unchanged to the base CSharpSyntaxRewriter.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    public class CSharpProxyClassRewriter : CSharpSyntaxRewriter
    {
        /// <summary>
        /// Returning the base result keeps the default walk, so child nodes of the class are still
        /// visited and rewritten by any other override.
        /// </summary>
        public override SyntaxNode VisitClassDeclaration(ClassDeclarationSyntax node)
        {
            return base.VisitClassDeclaration(node);
        }

        public override SyntaxNode VisitNamespaceDeclaration(NamespaceDeclarationSyntax node)
        {
            return base.VisitNamespaceDeclaration(node);
        }

        public override SyntaxNode VisitRegionDirectiveTrivia(RegionDirectiveTriviaSyntax node)
        {
            return base.VisitRegionDirectiveTrivia(node);
        }
    }
}
