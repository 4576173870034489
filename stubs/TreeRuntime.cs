// Stand-in for the tree half of the ANTLR 2 parser runtime that the generated parsers and the
// tree walker (DalsavoSmalltalk/Smalltalk2Normal.cs) were written against. Written from their calls: tree
// nodes, tree building through ASTFactory/ASTPair/ASTArray, and the walker's matching of nodes.
using System;

namespace DalsavoParser
{
	/// <summary>
	/// A tree node: a type, a text, its first child and its next sibling.
	/// </summary>
	public interface AST
	{
		AST getFirstChild();
		AST getNextSibling();
		void setFirstChild(AST c);
		void setNextSibling(AST n);
		string getText();
		int Type { get; }
		void setType(int type);
	}

	/// <summary>
	/// Holds everything of a node. Subclasses may give initialize other meanings; ParseNode
	/// empties all three.
	/// </summary>
	public abstract class BaseAST : AST
	{
		AST down;
		AST right;
		int type;
		string text;

		public virtual void initialize(int t, string txt)
		{
			type = t;
			text = txt;
		}

		public virtual void initialize(AST t)
		{
			initialize(t.Type, t.getText());
		}

		public virtual void initialize(Token tok)
		{
			initialize(tok.getType(), tok.getText());
		}

		public AST getFirstChild()
		{
			return down;
		}

		public AST getNextSibling()
		{
			return right;
		}

		public void setFirstChild(AST c)
		{
			down = c;
		}

		public void setNextSibling(AST n)
		{
			right = n;
		}

		public string getText()
		{
			return text;
		}

		public int Type
		{
			get { return type; }
		}

		public void setType(int type)
		{
			this.type = type;
		}
	}

	/// <summary>
	/// The node that ASTFactory makes.
	/// </summary>
	public class CommonAST : BaseAST
	{
	}

	/// <summary>
	/// The nodes of a rule's tree so far: root heads it (or a list of siblings, when no root was
	/// made) and child is the last node added.
	/// </summary>
	public class ASTPair
	{
		public AST root;
		public AST child;

		public void advanceChildToEnd()
		{
			while (child != null && child.getNextSibling() != null)
			{
				child = child.getNextSibling();
			}
		}
	}

	/// <summary>
	/// A root and its children, for ASTFactory.make.
	/// </summary>
	public class ASTArray
	{
		internal AST[] array;
		int size;

		public ASTArray(int capacity)
		{
			array = new AST[capacity];
		}

		public ASTArray add(AST node)
		{
			array[size++] = node;
			return this;
		}
	}

	/// <summary>
	/// Makes CommonAST nodes and links them into trees.
	/// </summary>
	public class ASTFactory
	{
		public AST create(int type, string text)
		{
			CommonAST node = new CommonAST();
			node.initialize(type, text);
			return node;
		}

		public AST create(Token tok)
		{
			CommonAST node = new CommonAST();
			node.initialize(tok);
			return node;
		}

		/// <summary>
		/// Hangs array[1], with its siblings, and each later element under array[0]; null elements
		/// are skipped. Returns array[0].
		/// </summary>
		public AST make(ASTArray nodes)
		{
			AST root = nodes.array[0];
			ASTPair pair = new ASTPair();
			pair.root = root;
			for (int i = 1; i < nodes.array.Length; i++)
			{
				addASTChild(pair, nodes.array[i]);
			}
			return root;
		}

		/// <summary>
		/// Appends node, with its siblings, after the last node of pair; with no root yet it
		/// becomes the root. A null node changes nothing.
		/// </summary>
		public void addASTChild(ASTPair pair, AST node)
		{
			if (node == null)
			{
				return;
			}
			if (pair.root == null)
			{
				pair.root = node;
			}
			else if (pair.child == null)
			{
				pair.root.setFirstChild(node);
			}
			else
			{
				pair.child.setNextSibling(node);
			}
			pair.child = node;
			pair.advanceChildToEnd();
		}

		/// <summary>
		/// Makes node the root, with what pair held so far as its children.
		/// </summary>
		public void makeASTRoot(ASTPair pair, AST node)
		{
			if (node == null)
			{
				return;
			}
			node.setFirstChild(pair.root);
			pair.child = pair.root;
			pair.advanceChildToEnd();
			pair.root = node;
		}

		// Every node is a CommonAST whatever its type, so the largest type needs no keeping.
		public void setMaxNodeType(int max)
		{
		}
	}

	/// <summary>
	/// Base of the generated tree walker. Each rule leaves the node to read next in retTree_.
	/// </summary>
	public class TreeParser
	{
		/// <summary>
		/// Stands for a missing node. Its type is 3, the walkers' NULL_TREE_LOOKAHEAD.
		/// </summary>
		public static readonly AST ASTNULL = new ASTFactory().create(3, "<end of tree>");

		public string[] tokenNames;
		protected AST retTree_;

		public void match(AST t, int type)
		{
			if (t == null || t == ASTNULL || t.Type != type)
			{
				throw new MismatchedTokenException(tokenNames, type, (t ?? ASTNULL).getText(), null, -1, -1);
			}
		}

		/// <summary>
		/// The walker goes on after an error, so it is only written out.
		/// </summary>
		public virtual void reportError(RecognitionException ex)
		{
			Console.Error.WriteLine(ex.Message);
		}
	}
}
