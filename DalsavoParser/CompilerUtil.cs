/*
 * Keeps the per-method compile state: the literal frame, a table of literal nodes, one table
 * shared by selectors and global references, and a table of named variables. The static
 * constructor registers the standard selectors on Vm and builds the pseudo-variable nodes once.
 * Init resets the state and calls Setup, which seeds the tables with fixed encodings; the instance
 * variables are added after that. Each Create method looks its key up and builds a node only on a
 * miss. The Special methods turn a frame or slot index into an encoded number: small indexes map
 * into a compact range, larger ones to a base plus the index.
 */
using System;
using System.Collections;
using Dalsavo;
using Kernel;

namespace DalsavoParser
{
	public class CompilerUtil : ParseNode
	{
		private VBehavior cclass;
		private Dalsavo.VContext context;
		/// <summary>
		/// The literal frame. An object's position here is the index that the Special methods
		/// encode, and Literals returns the frame in this order.
		/// </summary>
		private ArrayList literalVector;
		/// <summary>
		/// Maps each literal object to its Literal node. Setup preloads the small constants, which
		/// are never added to literalVector.
		/// </summary>
		private Hashtable literalTable;
		/// <summary>
		/// Counts the temporaries allocated so far. SpecialTempVar post-increments it, so it is
		/// always the index of the next temporary.
		/// </summary>
		private int numberOfTemps;
		/// <summary>
		/// Maps a name symbol to its node: pseudo-variables, instance variables, and temporaries
		/// whose keys carry a level suffix such as x_1.
		/// </summary>
		private Hashtable tempTable;
		/// <summary>
		/// Selectors and global variable references share this one table, keyed by symbol.
		/// </summary>
		private Hashtable referenceTable;
		private static Hashtable pseudoVariables;
		/// <summary>
		/// When set, Literals adds cclass to the frame before taking the snapshot.
		/// </summary>
		private bool trackArgs;
		
		/// <summary>
		/// The standard selectors are registered on Vm here, before any Setup call reads them back.
		/// The static nodes on ParseNode (self, thisContext, super, nil, false, true) are also
		/// assigned here, so they stay unset until CompilerUtil is first used.
		/// </summary>
		static CompilerUtil() 
		{
			// Each setter stores a selector on Vm. Setup reads the same symbols back through the
			// getters and uses them as table keys, so this must run first.
			Vm.StdSelectorAdd(Vm.InternSymbol("+"));
			Vm.StdSelectorSubtract(Vm.InternSymbol("-"));
			Vm.StdSelectorLt(Vm.InternSymbol("<"));
			Vm.StdSelectorGt(Vm.InternSymbol(">"));
			Vm.StdSelectorLe(Vm.InternSymbol("<="));
			Vm.StdSelectorGe(Vm.InternSymbol(">="));
			Vm.StdSelectorEq(Vm.InternSymbol("="));
			Vm.StdSelectorNe(Vm.InternSymbol("~="));
			Vm.StdSelectorMultiply(Vm.InternSymbol("*"));
			Vm.StdSelectorDivide(Vm.InternSymbol("/"));
			Vm.StdSelectorMod(Vm.InternSymbol("\\\\"));
			Vm.StdSelectorDivideInt(Vm.InternSymbol("//"));
			Vm.StdSelectorBitAnd(Vm.InternSymbol("bitAnd:"));
			Vm.StdSelectorBitOr(Vm.InternSymbol("bitOr:"));
			Vm.StdSelectorAt(Vm.InternSymbol("at:"));
			Vm.StdSelectorAtPut(Vm.InternSymbol("at:put:"));
			Vm.StdSelectorEquals(Vm.InternSymbol("=="));
			Vm.StdSelectorClass(Vm.InternSymbol("class"));
			Vm.StdSelectorBlockCopy(Vm.InternSymbol("blockCopy:"));
			Vm.StdSelectorValue(Vm.InternSymbol("value"));
			Vm.StdSelectorValueArg(Vm.InternSymbol("value:"));
			Vm.StdSelectorValueWithArguments(Vm.InternSymbol("valueWithArguments:"));
			Vm.StdSelectorPerform(Vm.InternSymbol("perform:"));
			Vm.StdSelectorPerformArg(Vm.InternSymbol("perform:with:"));
			Vm.StdSelectorPerformWithArguments(Vm.InternSymbol("perform:withArguments:"));
			
			Vm.SubclassSelector(Vm.InternSymbol("subclass:instanceVariableNames:classVariableNames:"));
			Vm.SubclassSelectorMapped(Vm.InternSymbol("subclass:instanceVariableNames:classVariableNames:mapToType:"));
			
			// pseudoVariables is shared by all instances. Setup copies it into each tempTable so that
			// per-method entries never reach the shared table.
			pseudoVariables = new Hashtable();
			
			Dalsavo.VSymbol sym = Vm.InternSymbol("self");
			// The table entry and the ParseNode static are the same object. Looking up "self"
			// through tempTable therefore returns s_selfNode itself, which keeps reference
			// comparisons such as those in Block.Optimize and Block.IsBlockOf working.
			pseudoVariables[sym] = 
				ParseNode.s_selfNode = new TempVar(sym, 112); // "SELF"
			sym = Vm.InternSymbol("thisContext");
			pseudoVariables[sym] = 
				ParseNode.s_contextNode = new TempVar(sym, 137); // "THISCONTEXT"
			sym = Vm.InternSymbol("super");
			pseudoVariables[sym] = 
				ParseNode.s_superNode = new TempVar(sym, 133); // "SUPER"
			sym = Vm.InternSymbol("nil");
			pseudoVariables[sym] =
				ParseNode.s_nilNode = new TempVar(sym, 115); // "NIL"
			sym = Vm.InternSymbol("false");
			pseudoVariables[sym] =
				ParseNode.s_falseNode = new TempVar(sym, 114); // "FALSE"
			sym = Vm.InternSymbol("true");
			pseudoVariables[sym] =
				ParseNode.s_trueNode = new TempVar(sym, 113); // "TRUE"
		}
		/// <summary>
		/// All setup happens in Init, so Init can also be called again to reuse an instance for
		/// another method.
		/// </summary>
		public CompilerUtil(VBehavior cclass, Dalsavo.VContext context)
		{
			Init(cclass, context);
		}

		/// <summary>
		/// Call this after compilation is done. Anything added to literalVector later does not
		/// appear in the returned array.
		/// </summary>
		public Dalsavo.VOop[] Literals()
		{
			if (trackArgs) {
				// AddLiteralToLiteralFrame does not add a duplicate, so an earlier entry for
				// cclass keeps its index.
				AddLiteralToLiteralFrame(cclass);
			}
			Dalsavo.VOop[] literals = new Dalsavo.VOop[literalVector.Count];
			for(int index = 0;index < literalVector.Count;index++) {
				literals[index] = (Dalsavo.VOop)literalVector[index];
			}
			return literals;
		}
		
		/// <summary>
		/// With deferred true, the literal is not placed in the frame and gets the placeholder
		/// encoding -1.
		/// </summary>
		public Literal CreateLiteral(Dalsavo.VOop aLiteral)
		{
			return CreateLiteral(aLiteral, true);
		}
		/// <summary>
		/// Whichever call first creates an entry fixes its form. A later call for the same object
		/// returns the cached node, whatever deferred is. A constant preloaded by Setup, such as
		/// nil, always returns its fixed node (115) and never takes a frame slot.
		/// </summary>
		public Literal CreateLiteral(Dalsavo.VOop aLiteral, bool deferred) {
			Literal literal = (Literal)literalTable[aLiteral];
			if (literal == null)
			{
				if (deferred)
				{
					literal = new Literal(aLiteral, -1);
				}
				else
				{
					// Block.SizeForValue takes this path for its argument count. One argument on
					// an empty frame gets index 0 and encoding 32.
					literal = SpecialLiteral(aLiteral, AddLiteralToLiteralFrame(aLiteral));
				}
				literalTable[aLiteral] = literal;
			}
			return literal;
		}

		/// <summary>
		/// A standard selector hits the preloaded entry. "blockCopy:" returns the node with 200 and
		/// uses no frame slot, while any other selector is added to the frame on its first use.
		/// </summary>
		public LiteralSelector CreateLiteralSelector(Dalsavo.VSymbol aSelector) {
			LiteralSelector literal = (LiteralSelector)referenceTable[aSelector];
			if (literal == null)
			{
				literal = SpecialLiteralSelector(aSelector);
				referenceTable[aSelector] = literal;
			}
			return literal;
		}

		/// <summary>
		/// The key joins the name and level, so "x" at level 1 becomes x_1. Every call allocates a
		/// new slot. A second call with the same name and level takes another slot, and the table
		/// keeps the later node.
		/// </summary>
		public ParseNode CreateTemporary(string name, int level)
		{
			Dalsavo.VSymbol sym = Vm.InternSymbol(name + "_" + level);
			ParseNode var = SpecialTempVar(sym);

			tempTable[sym] = var;
			return var;
		}

		public ParseNode CreateVar(string name, int level)
		{
			Dalsavo.VSymbol key;
			Dalsavo.VOop assoc;
			
			// Lookup order is as follows. First an exact name match (pseudo-variables and instance
			// variables). Then a capitalized name becomes a global reference. Then level-suffixed
			// temporaries are tried from level down to 0. Otherwise a new temporary is created at
			// this level. For "x" at level 2 the search checks x_2, x_1, then x_0.
			if ((tempTable[Vm.InternSymbol(name)]) != null){
				return  (ParseNode)tempTable[Vm.InternSymbol(name)];
			}

			// An empty name makes name[0] throw IndexOutOfRangeException.
			if (char.IsUpper(name[0])) 
			{
				// A new association is built on every call. CreateVarReference caches by name, so
				// only the first one is kept and placed in the frame.
				assoc = new VKeyedVar(Vm.InternSymbol(name),Vm.SystemDictionary());
				return CreateVarReference(assoc, Vm.InternSymbol(name));
			}

			for (int i = level;i >= 0;i--) {
				key = Vm.InternSymbol(name+"_"+i);
				if ((tempTable[key]) != null){
					return  (ParseNode)tempTable[key];
				}
			}

			// This point is reached only when no suffix from level down to 0 matched, so the new
			// temporary belongs to the current level.
			return CreateTemporary(name, level);
		}

		/// <summary>
		/// aRef is used only when the name is first seen. Later calls return the cached node and
		/// ignore the aRef they pass.
		/// </summary>
		public VarReference CreateVarReference(Dalsavo.VOop aRef, Dalsavo.VSymbol aName)
		{
			VarReference varRef = (VarReference)referenceTable[aName];
			if (varRef == null)
			{
				varRef = SpecialVarReference(aName, aRef);
				referenceTable[aName] = varRef;
			}
			return varRef;
		}
		
		/// <summary>
		/// Setup must run before the instance-variable loop because it replaces tempTable. An
		/// instance variable named like a pseudo-variable then overwrites that entry in this
		/// method's copy.
		/// </summary>
		public void Init(VBehavior cclass, Dalsavo.VContext context)
		{
			int i;
			
			Dalsavo.VSymbol op;
			this.cclass = cclass;
			this.context = context;
			this.literalVector = new ArrayList();
			this.numberOfTemps = 0;
			this.trackArgs = false;
			Setup();
			
			// Starting at -1 with a pre-increment gives the first instance variable index 0, the
			// second 1, and so on, in the order GetInstanceVariablesAll returns them.
			i=-1;
			foreach (string name in cclass.GetInstanceVariablesAll()) {
				op = Vm.InternSymbol(name);
				tempTable[op] = SpecialInstVar(op, ++i);
			}
		}
		/// <summary>
		/// Fresh tables on every call mean that literals, selectors and temporaries from a previous
		/// method do not carry over. The preloaded constants (113–119) and standard selectors
		/// (176–206) keep fixed encodings and never enter literalVector.
		/// </summary>
		public void Setup()
		{
			System.Collections.Hashtable literals = new Hashtable();
			System.Collections.Hashtable selectors = new Hashtable();
			
			literals[Vm.FalseObject()] = new Literal(Vm.FalseObject(), 114); // LITERAL 14
			literals[Vm.MinusOneObject()] = new Literal(Vm.MinusOneObject(), 116);
			literals[Vm.NilObject()] = new Literal(Vm.NilObject(), 115); // LITERAL 15
			literals[Vm.OneObject()] = new Literal(Vm.OneObject(), 118);  // LITERAL 18
			literals[Vm.TrueObject()] = new Literal(Vm.TrueObject(), 113); // LITERAL 13
			literals[Vm.TwoObject()] = new Literal(Vm.TwoObject(), 119); // LITERAL 19
			literals[Vm.ZeroObject()] = new Literal(Vm.ZeroObject(), 117);  // LITERAL 17
			
			selectors[Vm.StdSelectorAdd()] = new LiteralSelector(Vm.StdSelectorAdd(), 176); // PLUS 
			selectors[Vm.StdSelectorSubtract()] = new LiteralSelector(Vm.StdSelectorSubtract(), 177); // LESS 
			selectors[Vm.StdSelectorLt()] = new LiteralSelector(Vm.StdSelectorLt(), 178); // LESSTHAN 
			selectors[Vm.StdSelectorGt()] = new LiteralSelector(Vm.StdSelectorGt(), 179); // GRTRTHAN 
			selectors[Vm.StdSelectorLe()] = new LiteralSelector(Vm.StdSelectorLe(), 180); // LESSOREQUAL 
			selectors[Vm.StdSelectorGe()] = new LiteralSelector(Vm.StdSelectorGe(), 181); // GRTROREQUAL 
			selectors[Vm.StdSelectorEq()] = new LiteralSelector(Vm.StdSelectorEq(), 182); // EQUAL
			selectors[Vm.StdSelectorNe()] = new LiteralSelector(Vm.StdSelectorNe(), 183); // NOTEQUAL 
			selectors[Vm.StdSelectorMultiply()] = new LiteralSelector(Vm.StdSelectorMultiply(), 184); // TIMES 
			selectors[Vm.StdSelectorDivide()] = new LiteralSelector(Vm.StdSelectorDivide(), 185); // DIVIDE 
			selectors[Vm.StdSelectorMod()] = new LiteralSelector(Vm.StdSelectorMod(), 186); // MOD 
			selectors[Vm.StdSelectorDivideInt()] = new LiteralSelector(Vm.StdSelectorDivideInt(), 189); // INTDIV 
			selectors[Vm.StdSelectorBitAnd()] = new LiteralSelector(Vm.StdSelectorBitAnd(), 190); // BITAND 
			selectors[Vm.StdSelectorBitOr()] = new LiteralSelector(Vm.StdSelectorBitOr(), 191); // BITOR 
			selectors[Vm.StdSelectorAt()] = new LiteralSelector(Vm.StdSelectorAt(), 192); // ARRAYAT 
			selectors[Vm.StdSelectorAtPut()] = new LiteralSelector(Vm.StdSelectorAtPut(), 193); // ARRAYATPUT 
			selectors[Vm.StdSelectorEquals()] = new LiteralSelector(Vm.StdSelectorEquals(), 198);
			selectors[Vm.StdSelectorClass()] = new LiteralSelector(Vm.StdSelectorClass(), 199); // CLASS 

			selectors[Vm.StdSelectorBlockCopy()] = new LiteralSelector(Vm.StdSelectorBlockCopy(), 200);
			selectors[Vm.StdSelectorValue()] =  new LiteralSelector(Vm.StdSelectorValue(), 201); // INVOKEBLOCK0 
			selectors[Vm.StdSelectorValueArg()] = new LiteralSelector(Vm.StdSelectorValueArg(), 202); // INVOKEBLOCK1
			selectors[Vm.StdSelectorValueWithArguments()] = new LiteralSelector(Vm.StdSelectorValueWithArguments(), 203);
			selectors[Vm.StdSelectorPerform()] = new LiteralSelector(Vm.StdSelectorPerform(), 204);
			selectors[Vm.StdSelectorPerformArg()] = new LiteralSelector(Vm.StdSelectorPerformArg(), 205);
			selectors[Vm.StdSelectorPerformWithArguments()] = new LiteralSelector(Vm.StdSelectorPerformWithArguments(), 206);

			literalTable = literals;
			referenceTable = selectors;
			tempTable = new Hashtable(pseudoVariables);
		}
		
		/// <summary>
		/// Indexes 0–15 encode as themselves. Larger indexes add 256, so index 20 encodes as 276.
		/// </summary>
		private TempVar SpecialInstVar(Dalsavo.VSymbol name, int offset)
		{
			switch(offset)
			{
			case 0 : return new TempVar(name, 0); 
			case 1 : return new TempVar(name, 1);
			case 2 : return new TempVar(name, 2);
			case 3 : return new TempVar(name, 3);
			case 4 : return new TempVar(name, 4);
			case 5 : return new TempVar(name, 5);
			case 6 : return new TempVar(name, 6);
			case 7 : return new TempVar(name, 7);
			case 8 : return new TempVar(name, 8);
			case 9 : return new TempVar(name, 9);
			case 10 : return new TempVar(name, 10);
			case 11 : return new TempVar(name, 11);
			case 12 : return new TempVar(name, 12);
			case 13 : return new TempVar(name, 13);
			case 14 : return new TempVar(name, 14);
			case 15 : return new TempVar(name, 15);
			default : return new TempVar(name, offset + 256);
			}
		}

		/// <summary>
		/// IndexOf compares entries with Equals, so an equal object returns the earlier index. On
		/// an empty frame, A gets 0, B gets 1, and A again gets 0.
		/// </summary>
		public int AddLiteralToLiteralFrame(Dalsavo.VOop anObject)
		{
			int i = literalVector.IndexOf(anObject);
			if(i < 0) {
				i = literalVector.Count;
				literalVector.Add(anObject);
			}
			return i;
		}

		/// <summary>
		/// This reads the counter without advancing it. Only SpecialTempVar allocates a slot.
		/// </summary>
		public int NextTempOffset()
		{
			return numberOfTemps;
		}

		/// <summary>
		/// Frame indexes 0–31 encode as 32 plus the index, giving 32–63. Larger ones add 768, so
		/// index 40 encodes as 808.
		/// </summary>
		public Literal SpecialLiteral(Dalsavo.VOop aLiteral, int offset)
		{
			switch(offset)
			{
			case 0 : return new Literal(aLiteral, 32);
			case 1 : return new Literal(aLiteral, 33);
			case 2 : return new Literal(aLiteral, 34);
			case 3 : return new Literal(aLiteral, 35);
			case 4 : return new Literal(aLiteral, 36);
			case 5 : return new Literal(aLiteral, 37);
			case 6 : return new Literal(aLiteral, 38);
			case 7 : return new Literal(aLiteral, 39);
			case 8 : return new Literal(aLiteral, 40);
			case 9 : return new Literal(aLiteral, 41);
			case 10 : return new Literal(aLiteral, 42);
			case 11 : return new Literal(aLiteral, 43);
			case 12 : return new Literal(aLiteral, 44);
			case 13 : return new Literal(aLiteral, 45);
			case 14 : return new Literal(aLiteral, 46);
			case 15 : return new Literal(aLiteral, 47);
			case 16 : return new Literal(aLiteral, 48);
			case 17 : return new Literal(aLiteral, 49);
			case 18 : return new Literal(aLiteral, 50);
			case 19 : return new Literal(aLiteral, 51);
			case 20 : return new Literal(aLiteral, 52);
			case 21 : return new Literal(aLiteral, 53);
			case 22 : return new Literal(aLiteral, 54);
			case 23 : return new Literal(aLiteral, 55);
			case 24 : return new Literal(aLiteral, 56);
			case 25 : return new Literal(aLiteral, 57);
			case 26 : return new Literal(aLiteral, 58);
			case 27 : return new Literal(aLiteral, 59);
			case 28 : return new Literal(aLiteral, 60);
			case 29 : return new Literal(aLiteral, 61);
			case 30 : return new Literal(aLiteral, 62);
			case 31 : return new Literal(aLiteral, 63);
			default : return new Literal(aLiteral, offset + 768);
			}
		}

		/// <summary>
		/// The value goes into the frame first. Indexes 0–31 encode as 64 plus the index, and
		/// larger ones as 1024 plus the index, so index 33 becomes 1057.
		/// </summary>
		public VarReference SpecialVarReference(Dalsavo.VSymbol aName, Dalsavo.VOop aValue)
		{
			int offset = AddLiteralToLiteralFrame(aValue);
			switch(offset)
			{
			case 0 : return new VarReference(aName, aValue, 64);
			case 1 : return new VarReference(aName, aValue, 65);
			case 2 : return new VarReference(aName, aValue, 66);
			case 3 : return new VarReference(aName, aValue, 67);
			case 4 : return new VarReference(aName, aValue, 68);
			case 5 : return new VarReference(aName, aValue, 69);
			case 6 : return new VarReference(aName, aValue, 70);
			case 7 : return new VarReference(aName, aValue, 71);
			case 8 : return new VarReference(aName, aValue, 72);
			case 9 : return new VarReference(aName, aValue, 73);
			case 10 : return new VarReference(aName, aValue, 74);
			case 11 : return new VarReference(aName, aValue, 75);
			case 12 : return new VarReference(aName, aValue, 76);
			case 13 : return new VarReference(aName, aValue, 77);
			case 14 : return new VarReference(aName, aValue, 78);
			case 15 : return new VarReference(aName, aValue, 79);
			case 16 : return new VarReference(aName, aValue, 80);
			case 17 : return new VarReference(aName, aValue, 81);
			case 18 : return new VarReference(aName, aValue, 82);
			case 19 : return new VarReference(aName, aValue, 83);
			case 20 : return new VarReference(aName, aValue, 84);
			case 21 : return new VarReference(aName, aValue, 85);
			case 22 : return new VarReference(aName, aValue, 86);
			case 23 : return new VarReference(aName, aValue, 87);
			case 24 : return new VarReference(aName, aValue, 88);
			case 25 : return new VarReference(aName, aValue, 89);
			case 26 : return new VarReference(aName, aValue, 90);
			case 27 : return new VarReference(aName, aValue, 91);
			case 28 : return new VarReference(aName, aValue, 92);
			case 29 : return new VarReference(aName, aValue, 93);
			case 30 : return new VarReference(aName, aValue, 94);
			case 31 : return new VarReference(aName, aValue, 95);
			default : return new VarReference(aName, aValue, 1024 + offset);
			}
		}

		/// <summary>
		/// Indexes 0–15 encode as 208 plus the index, and larger ones as 1280 plus the index, so
		/// index 16 becomes 1296.
		/// </summary>
		public LiteralSelector SpecialLiteralSelector(Dalsavo.VSymbol aName)
		{
			int offset = AddLiteralToLiteralFrame(aName);
			switch(offset)
			{
			case 0 : return new LiteralSelector(aName, 208);
			case 1 : return new LiteralSelector(aName, 209);
			case 2 : return new LiteralSelector(aName, 210);
			case 3 : return new LiteralSelector(aName, 211);
			case 4 : return new LiteralSelector(aName, 212);
			case 5 : return new LiteralSelector(aName, 213);
			case 6 : return new LiteralSelector(aName, 214);
			case 7 : return new LiteralSelector(aName, 215);
			case 8 : return new LiteralSelector(aName, 216);
			case 9 : return new LiteralSelector(aName, 217);
			case 10 : return new LiteralSelector(aName, 218);
			case 11 : return new LiteralSelector(aName, 219);
			case 12 : return new LiteralSelector(aName, 220);
			case 13 : return new LiteralSelector(aName, 221);
			case 14 : return new LiteralSelector(aName, 222);
			case 15 : return new LiteralSelector(aName, 223);
			default : return new LiteralSelector(aName, 1280 + offset);
			}
		}

		/// <summary>
		/// Because the counter is post-incremented, offset holds the index of this temporary while
		/// numberOfTemps has already moved on.
		/// </summary>
		public TempVar SpecialTempVar(Dalsavo.VSymbol aName)
		{
			int offset;
			switch(offset = numberOfTemps++)
			{
			case 0 : return new TempVar(aName, 16);
			case 1 : return new TempVar(aName, 17);
			case 2 : return new TempVar(aName, 18);
			case 3 : return new TempVar(aName, 19);
			case 4 : return new TempVar(aName, 20);
			case 5 : return new TempVar(aName, 21);
			case 6 : return new TempVar(aName, 22);
			case 7 : return new TempVar(aName, 23);
			case 8 : return new TempVar(aName, 24);
			case 9 : return new TempVar(aName, 25);
			case 10 : return new TempVar(aName, 26);
			case 11 : return new TempVar(aName, 27);
			case 12 : return new TempVar(aName, 28);
			case 13 : return new TempVar(aName, 29);
			case 14 : return new TempVar(aName, 30);
			case 15 : return new TempVar(aName, 31);
			// After the increment, numberOfTemps - 1 equals offset. The 17th temporary (offset 16)
			// therefore encodes as 528, after 16 through 31 for the first sixteen.
			default : return new TempVar(aName, 512 + numberOfTemps - 1);
			}
		}

		/// <summary>
		/// The only effect is in Literals. Call this before Literals, or cclass is not added to the
		/// frame.
		/// </summary>
		public void TrackArgs()
		{
			trackArgs = true;
		}

	}
}
