/*
 * Builds leaf nodes and message nodes of the parse tree and turns them into bytecode lists. Each
 * node is measured by a Size* method and written by the matching Emit* method. For MessageNode the
 * Size* call stores the jump offsets (and, for nil checks, the compare selector) that Emit* reads,
 * so sizing has to run before emitting, and both must count the same bytes. The MessageNode
 * constructor rewrites control-flow sends (conditionals, and:/or:, while loops, to:do:, nil tests)
 * into a fixed argument layout that its Size and Emit methods read by slot index. CodeStack
 * follows every push and pop during emission and records the deepest point reached.
 */
using Dalsavo;
using System.Collections;
using System;
using Kernel;
using DalsavoParser;

namespace DalsavoParser {
  //////////////////////////////////////////////////////////
  public class TempVar : LeafNode {
    /// <summary>
    /// Holds the name passed to either constructor, even when the base receives a separate key.
    /// </summary>
    Dalsavo.VSymbol variableName;
    public TempVar(Dalsavo.VSymbol name, int aCode): base(name, aCode) {
      variableName = name;
    }
    /// <summary>
    /// The base receives aKey here rather than the name, so m_key-based checks in VarReference see
    /// the key.
    /// </summary>
    public TempVar(Dalsavo.VSymbol name, Dalsavo.VOop aKey, int aCode): base(aKey, aCode) {
      variableName = name;
    }
    /// <summary>
    /// Codes below 115 count as empty; for example code 3 is empty and code 200 is not.
    /// </summary>
    public override bool IsEmpty() {
      return this.m_code < 115;
    }
    /// <summary>
    /// Codes under 256 are emitted directly as one entry, except 133, which is replaced by 112.
    /// Larger codes use the 128 extended form. Both branches push one entry so CodeStack depth
    /// counts the value.
    /// </summary>
    public override void EmitForValue(CodeStack stack, ArrayList bytecodes) {
      if (this.m_code < 256) {
        if (this.m_code == 133)
          bytecodes.Add((byte)112);
        else
          bytecodes.Add(this.m_code);
        stack.Push(this);
      }
      else {
        this.EmitExtended(128, bytecodes);
        stack.Push(this);
      }
    }
    /// <summary>
    /// Every code takes the 129 extended form here, and the CodeStack is left unchanged.
    /// </summary>
    public override void EmitStore(CodeStack stack, ArrayList bytecodes) {
      this.EmitExtended(129, bytecodes);
    }
    /// <summary>
    /// Codes 0-7 map to 96-103 and codes 16-23 map to 104-111, one byte each; for example code 18
    /// gives 106. SizeOfStorePop's first branch counts exactly these sixteen codes.
    /// </summary>
    public override void EmitStorePop(CodeStack stack, ArrayList bytecodes) {
      switch (this.m_code) {
      case 0: 
        bytecodes.Add((byte)96);
        break;
      case 1: 
        bytecodes.Add((byte)97);
        break;
      case 2: 
        bytecodes.Add((byte)98);
        break;
      case 3: 
        bytecodes.Add((byte)99);
        break;
      case 4: 
        bytecodes.Add((byte)100);
        break;
      case 5: 
        bytecodes.Add((byte)101);
        break;
      case 6: 
        bytecodes.Add((byte)102);
        break;
      case 7: 
        bytecodes.Add((byte)103);
        break;
      case 16: 
        bytecodes.Add((byte)104);
        break;
      case 17: 
        bytecodes.Add((byte)105);
        break;
      case 18: 
        bytecodes.Add((byte)106);
        break;
      case 19: 
        bytecodes.Add((byte)107);
        break;
      case 20: 
        bytecodes.Add((byte)108);
        break;
      case 21: 
        bytecodes.Add((byte)109);
        break;
      case 22: 
        bytecodes.Add((byte)110);
        break;
      case 23: 
        bytecodes.Add((byte)111);
        break;
      default: 
        // High byte 4 with low byte above 63 emits the 129 form, then EmitPop, and drops the extra
        // pushed value; for example 1094 (4*256 + 70). Other codes use the 130 form.
        if (this.m_code >= 256 && this.m_code % 256 > 63 && this.m_code / 256 == 4) {
          this.EmitExtended(129, bytecodes);
          this.EmitPop(stack, bytecodes);
          stack.Pop();
        }
        else
          this.EmitExtended(130, bytecodes);
        break;
      }
    }
    /// <summary>
    /// Lets RewriteToDo accept a TempVar as the loop index and use a TempVar limit without a
    /// temporary.
    /// </summary>
    public override bool IsVariableNode() {
      return true;
    }
    /// <summary>
    /// Codes under 256, or with a low byte up to 63, count 2; the rest count 3. For example 300
    /// (low byte 44) gives 2 and 1094 (low byte 70) gives 3.
    /// </summary>
    public override int SizeOfStore(CompilerUtil aCompilerUtil) {
      if (this.m_code < 256)
        return 2;
      else if (this.m_code % 256 <= 63)
        return 2;
      else
        return 3;
    }
    /// <summary>
    /// Must match the bytes emitted: 0-7 and 16-23 one byte, other codes under 256 two, low byte up
    /// to 63 two, high byte 1 three, high byte 4 four, for example 1094 gives 4. Any other code
    /// counts 0.
    /// </summary>
    public override int SizeOfStorePop(CompilerUtil aCompilerUtil) {
      // The test "& 8 == 0" under 24 keeps 0-7 and 16-23; for example 10 has bit 8 set and falls
      // to the two-byte case.
      if (this.m_code < 24 && (this.m_code & 8) == 0)
        return 1;
      else if (this.m_code < 256)
        return 2;
      else if (this.m_code % 256 <= 63)
        return 2;
      else if (this.m_code / 256 == 1)
        return 3;
      else if (this.m_code / 256 == 4)
        return 4;
      else
        return 0;
    }
  }

  ///////////////////////////////////////////////////////////
  public class VarReference : TempVar {
    /// <summary>
    /// Set to null by the constructor; while it stays null, each override below defers to TempVar.
    /// </summary>
    ParseNode valueNode;
    public VarReference(Dalsavo.VSymbol name, Dalsavo.VOop aKey, int aCode): base(name, aKey, aCode) {
      this.valueNode = null;
    }
    /// <summary>
    /// With a valueNode, the current value is pushed the same way Literal.EmitForValue pushes,
    /// before the store.
    /// </summary>
    public override void EmitBeforeStore(CodeStack stack, ArrayList bytecodes) {
      if (valueNode == null)
        base.EmitBeforeStore(stack, bytecodes);
      else {
        if (this.m_code < 256)
          bytecodes.Add(this.m_code);
        else
          this.EmitExtended(128, bytecodes);
        stack.Push(this);
      }
    }
    /// <summary>
    /// With a valueNode set, nothing is emitted for the store.
    /// </summary>
    public override void EmitStore(CodeStack stack, ArrayList bytecodes) {
      if (valueNode == null)
        base.EmitStore(stack, bytecodes);
    }
    public override void EmitStorePop(CodeStack stack, ArrayList bytecodes) {
      if (valueNode == null)
        base.EmitStorePop(stack, bytecodes);
    }
    /// <summary>
    /// Counts 0 only when the key is both a variable binding and a special write binding; otherwise
    /// the TempVar count applies.
    /// </summary>
    public override int SizeOfStore(CompilerUtil aCompilerUtil) {
      if (!m_key.IsVariableBinding() || !m_key.IsSpecialWriteBinding())
        return base.SizeOfStore(aCompilerUtil);
      else
        return 0;
    }
    /// <summary>
    /// Same key test as SizeOfStore, applied to the store-and-pop count.
    /// </summary>
    public override int SizeOfStorePop(CompilerUtil aCompilerUtil) {
      if (!m_key.IsVariableBinding() || !m_key.IsSpecialWriteBinding())
        return base.SizeOfStorePop(aCompilerUtil);
      else
        return 0;
    }
  }

  ///////////////////////////////////////////////
  public class Literal : LeafNode {
    /// <summary>
    /// The constant itself; m_code is overwritten by AllocateTemps with its frame-based code.
    /// </summary>
    Dalsavo.VOop literalValue;

    public Literal(Dalsavo.VOop aValue, int aCode): base(aValue, aCode) {
      literalValue = aValue;
    }
    /// <summary>
    /// MessageNode.AsObject reads argument values through this.
    /// </summary>
    public override Dalsavo.VOop AsObject() {
      return literalValue;
    }
    /// <summary>
    /// m_code comes from AllocateTemps, so that call must happen first; codes 32-63 go out as one
    /// entry and 768 and above through the 128 form.
    /// </summary>
    public override void EmitForValue(CodeStack stack, ArrayList bytecodes) {
      if (this.m_code < 256)
        bytecodes.Add(this.m_code);
      else
        this.EmitExtended(128, bytecodes);
      stack.Push(this);
    }
    /// <summary>
    /// Only integer literals report true, which is what RewriteToDo needs before reading a step
    /// with IntGet; for example a literal 2 passes and a string literal fails.
    /// </summary>
    public override bool IsLiteralNode() {
      return this.literalValue.IsInteger();
    }
    public override Dalsavo.VOop ConstantValue() {
      return this.literalValue;
    }
    /// <summary>
    /// Literal indexes 0-31 become one-byte codes 32-63; for example index 5 gives 37. Higher
    /// indexes get 768 + index, so index 40 gives 808 and takes the 128 form in EmitForValue.
    /// </summary>
    public override void AllocateTemps(CompilerUtil aCompilerUtil) {
      int tmp = aCompilerUtil.AddLiteralToLiteralFrame(literalValue);

      if (tmp == 0)
        this.m_code = 32;
      else if (tmp == 1)
        this.m_code = 33;
      else if (tmp == 2)
        this.m_code = 34;
      else if (tmp == 3)
        this.m_code = 35;
      else if (tmp == 4)
        this.m_code = 36;
      else if (tmp == 5)
        this.m_code = 37;
      else if (tmp == 6)
        this.m_code = 38;
      else if (tmp == 7)
        this.m_code = 39;
      else if (tmp == 8)
        this.m_code = 40;
      else if (tmp == 9)
        this.m_code = 41;
      else if (tmp == 10)
        this.m_code = 42;
      else if (tmp == 11)
        this.m_code = 43;
      else if (tmp == 12)
        this.m_code = 44;
      else if (tmp == 13)
        this.m_code = 45;
      else if (tmp == 14)
        this.m_code = 46;
      else if (tmp == 15)
        this.m_code = 47;
      else if (tmp == 16)
        this.m_code = 48;
      else if (tmp == 17)
        this.m_code = 49;
      else if (tmp == 18)
        this.m_code = 50;
      else if (tmp == 19)
        this.m_code = 51;
      else if (tmp == 20)
        this.m_code = 52;
      else if (tmp == 21)
        this.m_code = 53;
      else if (tmp == 22)
        this.m_code = 54;
      else if (tmp == 23)
        this.m_code = 55;
      else if (tmp == 24)
        this.m_code = 56;
      else if (tmp == 25)
        this.m_code = 57;
      else if (tmp == 26)
        this.m_code = 58;
      else if (tmp == 27)
        this.m_code = 59;
      else if (tmp == 28)
        this.m_code = 60;
      else if (tmp == 29)
        this.m_code = 61;
      else if (tmp == 30)
        this.m_code = 62;
      else if (tmp == 31)
        this.m_code = 63;
      else
        this.m_code = 768 + tmp;
    }
  }

  ////////////////////////////////////////////////////
  public class MessageNode : ParseNode {
    /// <summary>
    /// argumentNodes holds the call's arguments, then the rewritten slot layout once a special form
    /// is accepted. jumpOffsets is filled by the Size* methods and read by the Emit* methods.
    /// messageType 0 marks a plain send and 1-18 mark the special forms.
    /// </summary>
    ParseNode[] argumentNodes;
    CompilerUtil compilerUtil;
    /// <summary>
    /// Created in SizeNilCheck and used by EmitNilCheck, so the size pass must come first.
    /// </summary>
    LiteralSelector compareSelector;
    ParseNode receiver;
    LiteralSelector selector;
    int[] jumpOffsets;
    int messageType;
    /// <summary>
    /// Every entry of arguments must be a ParseNode; the cast fails otherwise.
    /// </summary>
    public MessageNode(ParseNode aReceiver, Dalsavo.VSymbol aSelector, ArrayList arguments, int msgType, CompilerUtil aCompilerUtil) {
      receiver = aReceiver;
      messageType = msgType;
      argumentNodes = new ParseNode[arguments.Count];
      for (int i = 0; i < arguments.Count; ++i)
        argumentNodes[i] = (ParseNode)arguments[i];
      compilerUtil = aCompilerUtil;
      // After a successful rewrite the selector may still be unset, and the selector sent fills
      // it.
      if (this.RewriteSpecialForm(compilerUtil)) {
        if (selector == null)
          selector = compilerUtil.CreateLiteralSelector(aSelector);
      }
      else {
        selector = compilerUtil.CreateLiteralSelector(aSelector);
        // Only a s_superNode receiver triggers TrackArgs, and the same test later picks the EmitSend/SizeOfSend
        // send variant.
        if (receiver == ParseNode.s_superNode)
          compilerUtil.TrackArgs();
      }
    }
    /// <summary>
    /// Needs a receiver; PrepareForCascade clears it.
    /// </summary>
    public override Dalsavo.VOop AsObject() {
      Dalsavo.VOop aReceiver = receiver.AsObject();
      Dalsavo.VOop[] arguments = new Dalsavo.VOop[argumentNodes.Length];
      for (int i = 0; i < argumentNodes.Length; ++i) {
        arguments[i] = argumentNodes[i].AsObject();
      }
      return new Dalsavo.VMessage(aReceiver.Value(), ((Dalsavo.VSymbol)selector.LiteralValue()), arguments);
    }
    /// <summary>
    /// Hands the receiver to the cascade and clears the field; the null checks in EmitForValue,
    /// RegisterLiterals and AllocateTemps then skip it.
    /// </summary>
    public override IAbstractNode PrepareForCascade() {
      ParseNode aReceiver = this.receiver;
      this.receiver = null;
      return aReceiver;
    }
    /// <summary>
    /// Requires a node that is both IsEmpty and a Block; anything else raises an error and returns
    /// false.
    /// </summary>
    public bool CheckBlock(ParseNode aNode) {
      // On failure Vm.Error runs before false is returned, so the rewrite that called this reports
      // the problem itself.
      if (!aNode.IsEmpty() || !(aNode is Block)) {
        Vm.Error("must be block node");
        return false;
      }
      else
        return true;
    }
    /// <summary>
    /// Types 13 and 14 emit nothing, matching SizeNoOp's zero.
    /// </summary>
    void EmitNoOp(CodeStack stack, ArrayList bytecodes, bool forValue) {
    }
    /// <summary>
    /// Cases here mirror SizeForEffect one for one; a type routed differently in one switch would
    /// break the byte count.
    /// </summary>
    public override void EmitForEffect(CodeStack stack, ArrayList bytecodes) {
      switch (this.messageType) {
      case 1: 
      case 2: 
      case 3: 
      case 4: 
      case 5: 
      case 6:
        EmitConditional(stack, bytecodes, false);
        break;

      case 7: 
      case 8: 
      case 9: 
      case 10:
        EmitWhileLoop(stack, bytecodes, false);
        break;

      case 11: 
      case 12:
        EmitToDoLoop(stack, bytecodes, false);
        break;

      case 13: 
      case 14:
        EmitNoOp(stack, bytecodes, false);
        break;

      case 15: 
      case 16:
        EmitNilCheck(stack, bytecodes, false);
        break;

      case 17: 
      case 18: 
        EmitConditional(stack, bytecodes, false);
        break;

      default:
        base.EmitForEffect(stack, bytecodes);
        break;
      }
    }
    /// <summary>
    /// Special forms reset m_position to 0; a plain send records the list length after its own
    /// bytes.
    /// </summary>
    public override void EmitForValue(CodeStack stack, ArrayList bytecodes) {
      if (this.messageType > 0) {
        this.m_position = 0;
        switch (this.messageType) {
        case 1: 
        case 2: 
        case 3: 
        case 4: 
        case 5: 
        case 6:
          EmitConditional(stack, bytecodes, true);
          break;

        case 7: 
        case 8: 
        case 9: 
        case 10:
          EmitWhileLoop(stack, bytecodes, true);
          break;

        case 11: 
        case 12:
          EmitToDoLoop(stack, bytecodes, true);
          break;

        case 13: 
        case 14:
          EmitNoOp(stack, bytecodes, true);
          break;

        case 15: 
        case 16:
          EmitNilCheck(stack, bytecodes, true);
          break;

        case 17: 
        case 18:
          EmitConditional(stack, bytecodes, true);
          break;
        }
      }
      else {
        // Emission order is receiver, then arguments left to right, then the send.
        if (this.receiver != null)
          this.receiver.EmitForValue(stack, bytecodes);
        for (int i = 0; i < this.argumentNodes.Length; ++i) {
          this.argumentNodes[i].EmitForValue(stack, bytecodes);
        }
        // The argument count given to EmitSend must match the values pushed above it.
        this.selector.EmitSend(stack, this.argumentNodes.Length, bytecodes, (this.receiver == ParseNode.s_superNode));
        this.m_position = bytecodes.Count;
      }
    }
    void EmitConditional(CodeStack stack, ArrayList bytecodes, bool forValue) {
      ParseNode falseBlock;
      int argSize;
      ParseNode trueBlock;
      // jumpOffsets[0] is the size of the first branch, including its jump, and jumpOffsets[1] is
      // the size of the second branch, both from SizeConditional.
      int firstBlockOffset = jumpOffsets[0];
      argSize = jumpOffsets[1];
      // A positive product means both branch sizes are nonzero, so for effect neither branch is
      // empty and the send is emitted the ordinary way.
      if (!forValue && firstBlockOffset * argSize > 0)
        base.EmitForEffect(stack, bytecodes);
      else {

      trueBlock = argumentNodes[0];
      falseBlock = argumentNodes[1];

      // The condition block's body is written inline, not sent as a block.
      receiver.EmitMethodBody(stack, bytecodes);

      // Jump-if-false over the first branch into the second. The pop afterward drops the first
      // branch's pushed value from the model, because the second branch pushes its own and only
      // one result remains when the branches meet.
      if (forValue) {
        this.EmitJumpIf(false, firstBlockOffset, stack, bytecodes);
        trueBlock.EmitMethodBody(stack, bytecodes);
        stack.Pop(1);
        // A first branch that ends in IsReturnNode needs no jump over the other branch; SizeConditional
        // leaves out the same SizeOfJump bytes, so the two counts stay equal.
        if (!trueBlock.IsReturnNode())
          this.EmitJump(argSize, bytecodes);
        falseBlock.EmitMethodBody(stack, bytecodes);
      }
      else if (firstBlockOffset > 0) {
        this.EmitJumpIf(false, firstBlockOffset, stack, bytecodes);
        trueBlock.EmitStatement(stack, bytecodes);
      }
      else {
        this.EmitJumpIf(true, argSize, stack, bytecodes);
        falseBlock.EmitStatement(stack, bytecodes);
      }
      }
    }
    /// <summary>
    /// The receiver's value is compared with a pushed 115 through the "==" send, and a conditional
    /// jump skips the block. The jump condition is true only for type 16.
    /// </summary>
    void EmitNilCheck(CodeStack stack, ArrayList bytecodes, bool forValue)
    {
      ParseNode block = argumentNodes[0];
      int firstBlockOffset = jumpOffsets[0];

      receiver.EmitForValue(stack, bytecodes);

      // In value form a 136 byte is emitted and one more entry is pushed. SizeNilCheck counts 2
      // bytes here instead of 1.
      if (forValue) {
        bytecodes.Add((byte)136);
        stack.Push(this);
      }

      bytecodes.Add((byte)115);
      stack.Push(this);

      compareSelector.EmitSend(stack, 1, bytecodes);
      EmitJumpIf((messageType == 16), firstBlockOffset, stack, bytecodes);

      // The extra 1 in SizeNilCheck's value-form blockSize1 covers this EmitPop, which sits inside
      // the jumped-over range ahead of the body.
      if (forValue) {
        stack.Pop();
        this.EmitPop(stack, bytecodes);
        block.EmitMethodBody(stack, bytecodes);
      }
      else {
        block.EmitStatement(stack, bytecodes);
      }
    }
    /// <summary>
    /// Reads the seven slots RewriteToDo builds, under the local names below: predicateBlock is
    /// slot 2, yayBlock slot 3, nayBlock slot 4, bodyBlock slot 5 and addArgBlock slot 6.
    /// </summary>
    void EmitToDoLoop(CodeStack stack, ArrayList bytecodes, bool forValue) {
      ParseNode addArgBlock;
      ParseNode predicateBlock;
      ParseNode bodyBlock;
      ParseNode yayBlock;
      int bodyBlockOffset;
      int yayBlockOffset;
      ParseNode nayBlock;

      predicateBlock = argumentNodes[2];
      yayBlock = argumentNodes[3];
      nayBlock = argumentNodes[4];
      bodyBlock = argumentNodes[5];
      addArgBlock = argumentNodes[6];

      bodyBlockOffset = jumpOffsets[0];
      yayBlockOffset = jumpOffsets[1];
      // s_nilNode in slot 6 means the limit needed no temporary, so no setup code is emitted for it.
      if (addArgBlock != ParseNode.s_nilNode)
        addArgBlock.EmitForEffect(stack, bytecodes);
      // Order: the optional limit setup, then the slot 3 assignment (both run once), then the slot
      // 4 test, which starts each pass.
      yayBlock.EmitForEffect(stack, bytecodes);
      nayBlock.EmitForValue(stack, bytecodes);
      
      // The forward jump skips blockSize2, the slot 2 block, the slot 5 increment and the 2-byte
      // backward jump, so it lands just past the loop.
      this.EmitJumpIf(false, bodyBlockOffset, stack, bytecodes);
      
      predicateBlock.EmitStatement(stack, bytecodes);
      bodyBlock.EmitForEffect(stack, bytecodes);
      // yayBlockOffset spans the test, the conditional jump and blockSize2. For example, a test of
      // 4, a jump of 2, a block of 6 and an increment of 5 give 13 and 19, so this jumps back 19.
      this.EmitJump(-yayBlockOffset, bytecodes);

      // Value form adds one 115 byte, matching the +1 in SizeToDoLoop.
      if (forValue) {
        bytecodes.Add((byte)115);
        stack.Push(this);
      }
    }
    /// <summary>
    /// Predicate body, conditional exit over the body, body statement, then a backward jump to the
    /// predicate. For example, a predicate of 3, a conditional jump of 2 and a body statement of 4
    /// give a bodyBlockSize of 6 and a jump back of 11.
    /// </summary>
    void EmitWhileLoop(CodeStack stack, ArrayList bytecodes, bool forValue) {
      ParseNode predicateBlock = receiver;
      int arg;
      ParseNode bodyBlock = argumentNodes[0];
      int predicateBlockOffset = jumpOffsets[0];
      arg = jumpOffsets[1];

      predicateBlock.EmitMethodBody(stack, bytecodes);
      
      // The exit condition comes from the selector text, so RewriteWhile must have set the
      // selector to whileTrue: or whileFalse:.
      this.EmitJumpIf(selector.LiteralValue().ToString() == "whileFalse:", predicateBlockOffset, stack, bytecodes);

      bodyBlock.EmitStatement(stack, bytecodes);
      this.EmitJump(-arg, bytecodes);

      if (forValue) {
        bytecodes.Add((byte)115);
        stack.Push(this);
      }
    }
    /// <summary>
    /// The selector's object is always added, even for special forms; the receiver is guarded
    /// because PrepareForCascade may have cleared it.
    /// </summary>
    public override void RegisterLiterals(CompilerUtil aCompilerUtil) {
      foreach (ParseNode aNode in argumentNodes)
        aNode.RegisterLiterals(aCompilerUtil);
      if (receiver != null)
        this.receiver.RegisterLiterals(aCompilerUtil);
      aCompilerUtil.AddLiteralToLiteralFrame(selector.AsObject());
    }
    /// <summary>
    /// Receiver, selector and arguments in turn; for special forms the arguments are the rewritten
    /// slots.
    /// </summary>
    public override void AllocateTemps(CompilerUtil aCompilerUtil) {
      if (receiver != null)
        this.receiver.AllocateTemps(aCompilerUtil);
      if (this.selector != null)
        this.selector.AllocateTemps(aCompilerUtil);
      foreach (ParseNode aNode in this.argumentNodes)
        aNode.AllocateTemps(aCompilerUtil);
    }

    int SizeNoOp(CompilerUtil aCompilerUtil, bool forValue) {
      return 0;
    }
    /// <summary>
    /// Cases mirror EmitForEffect; the default defers to the base count for ordinary sends.
    /// </summary>
    public override int SizeForEffect(CompilerUtil aCompilerUtil) {
      switch (this.messageType) {
      case 1: 
      case 2: 
      case 3: 
      case 4: 
      case 5: 
      case 6:
        return SizeConditional(aCompilerUtil, false);

      case 7: 
      case 8: 
      case 9: 
      case 10:
        return SizeWhileLoop(aCompilerUtil, false);

      case 11: 
      case 12:
        return SizeToDoLoop(aCompilerUtil, false);

      case 13: 
      case 14:
        return SizeNoOp(aCompilerUtil, false);

      case 15: 
      case 16:
        return SizeNilCheck(aCompilerUtil, false);

      case 17: 
      case 18:
        return SizeConditional(aCompilerUtil, false);

      default:
        return base.SizeForEffect(aCompilerUtil);
      }
    }
    public override int SizeForValue(CompilerUtil aCompilerUtil) {
      switch (this.messageType) {
      case 1: 
      case 2: 
      case 3: 
      case 4: 
      case 5: 
      case 6:
        return SizeConditional(aCompilerUtil, true);

      case 7: 
      case 8: 
      case 9: 
      case 10:
        return SizeWhileLoop(aCompilerUtil, true);

      case 11: 
      case 12:
        return SizeToDoLoop(aCompilerUtil, true);

      case 13: 
      case 14:
        return SizeNoOp(aCompilerUtil, true);

      case 15: 
      case 16:
        return SizeNilCheck(aCompilerUtil, true);

      case 17: 
      case 18:
        return SizeConditional(aCompilerUtil, true);

      default:
        // Sums the send, the receiver and each argument, the same parts EmitForValue writes for a
        // plain send.
        int count;
        count = this.selector.SizeOfSend(aCompilerUtil, argumentNodes.Length, this.receiver == ParseNode.s_superNode);
        if (this.receiver != null)
          count += this.receiver.SizeForValue(aCompilerUtil);
        foreach (ParseNode aNode in this.argumentNodes)
          count += aNode.SizeForValue(aCompilerUtil);
        return count;
      }
    }
    /// <summary>
    /// Must agree byte for byte with EmitConditional and is where jumpOffsets gets set. For effect,
    /// when neither argument is the empty s_nilNode block, the base size is returned and no offsets
    /// are stored.
    /// </summary>
    int SizeConditional(CompilerUtil aCompilerUtil, bool forValue) {
      int thenBlockSize;
      int elseBlockSize;
      ParseNode falseBlock;
      ParseNode trueBlock;
      int blockSize1;

      trueBlock = argumentNodes[0];
      falseBlock = argumentNodes[1];

      // For effect, both branches non-empty means an ordinary send; this return leaves jumpOffsets
      // unassigned.
      if (!forValue && !trueBlock.IsBlockOf(ParseNode.s_nilNode) && !falseBlock.IsBlockOf(ParseNode.s_nilNode))
        return base.SizeForEffect(aCompilerUtil);
      if (forValue) {
        elseBlockSize = falseBlock.SizeForMethodBody(aCompilerUtil);
        // In value form the jump after the first branch covers elseBlockSize; for example a first
        // branch of 5 and a second of 3 give blockSize1 = 5 + SizeOfJump(3).
        blockSize1 = trueBlock.SizeForMethodBody(aCompilerUtil) + ((trueBlock.IsReturnNode()) ? 0 : this.SizeOfJump(elseBlockSize));
        thenBlockSize = this.SizeOfJumpIf(false, blockSize1);
      }
      else if (falseBlock.IsBlockOf(ParseNode.s_nilNode)) {
        elseBlockSize = 0;
        blockSize1 = trueBlock.SizeForStatement(aCompilerUtil);
        thenBlockSize = this.SizeOfJumpIf(false, blockSize1);
      }
      else {
        blockSize1 = 0;
        elseBlockSize = falseBlock.SizeForStatement(aCompilerUtil);
        thenBlockSize = SizeOfJumpIf(true, elseBlockSize);
      }
      this.jumpOffsets = new int[2];
      jumpOffsets[0] = blockSize1;
      jumpOffsets[1] = elseBlockSize;
      // For example, effect-form ifTrue: with a receiver of 3, a statement of 4 and a conditional
      // jump of 2 totals 3 + 2 + 4 + 0 = 9.
      return receiver.SizeForValue(aCompilerUtil) + thenBlockSize + blockSize1 + elseBlockSize;
    }
    /// <summary>
    /// Builds compareSelector on each call, and EmitNilCheck depends on it. The constant 2 (value)
    /// or 1 (effect) counts the 136 and 115 bytes written around the receiver.
    /// </summary>
    int SizeNilCheck(CompilerUtil aCompilerUtil, bool forValue) {
      compareSelector = compilerUtil.CreateLiteralSelector(Vm.InternSymbol("=="));
      jumpOffsets = new int[1];
      ParseNode block = argumentNodes[0];
      int count;
      int blockSize1;
      if (forValue) {
        blockSize1 = 1 + block.SizeForMethodBody(aCompilerUtil);
        jumpOffsets[0] = blockSize1;
        count = receiver.SizeForValue(aCompilerUtil) + 2 + compareSelector.SizeOfSend(aCompilerUtil, 1, false) + this.SizeOfJumpIf(messageType == 16, blockSize1) + blockSize1;
        return count;
      }
      else {
        blockSize1 = block.SizeForStatement(aCompilerUtil);
        jumpOffsets[0] = blockSize1;
        count = receiver.SizeForValue(aCompilerUtil) + 1 + compareSelector.SizeOfSend(aCompilerUtil, 1, false) + SizeOfJumpIf(messageType == 16, blockSize1) + blockSize1;
        return count;
      }
    }
    /// <summary>
    /// blockSize1 counts the code run once before the loop: the slot 3 assignment plus any slot 6
    /// limit setup. The +2 in blockSize2 is the backward jump.
    /// </summary>
    int SizeToDoLoop(CompilerUtil aCompilerUtil, bool forValue) {
      ParseNode addArgBlock;
      ParseNode receiver2;
      int blockSize2;
      int blockSize1;
      ParseNode nayBlock;
      int yayBlockSize;
      ParseNode yayBlock;
      ParseNode bodyBlock;
      receiver2 = argumentNodes[2];
      yayBlock = argumentNodes[3];
      nayBlock = argumentNodes[4];
      bodyBlock = argumentNodes[5];
      addArgBlock = argumentNodes[6];

      blockSize1 = yayBlock.SizeForEffect(aCompilerUtil);
      if (addArgBlock != ParseNode.s_nilNode)
        blockSize1 += addArgBlock.SizeForEffect(aCompilerUtil);

      blockSize2 = receiver2.SizeForStatement(aCompilerUtil) + bodyBlock.SizeForEffect(aCompilerUtil) + 2;
      yayBlockSize = nayBlock.SizeForValue(aCompilerUtil) + SizeOfJumpIf(false, blockSize2) + blockSize2;
      this.jumpOffsets = new int[2];
      jumpOffsets[0] = blockSize2;
      jumpOffsets[1] = yayBlockSize;

      // The +1 for value is the trailing 115 byte EmitToDoLoop adds.
      return blockSize1 + yayBlockSize + (forValue ? 1 : 0);
    }
    /// <summary>
    /// The +2 on the body is the backward jump. The conditional jump's size is fixed before the
    /// predicate size is added, because the jump only spans the body.
    /// </summary>
    int SizeWhileLoop(CompilerUtil aCompilerUtil, bool forValue) {
      int whichBlockSize;
      ParseNode predicateBlock = receiver;
      int ayBlockSize;
      ParseNode bodyBlock = argumentNodes[0];
      int bodyBlockSize = bodyBlock.SizeForStatement(aCompilerUtil) + 2;
      whichBlockSize = this.SizeOfJumpIf(selector.LiteralValue().ToString() == "whileFalse:", bodyBlockSize);
      ayBlockSize = predicateBlock.SizeForMethodBody(aCompilerUtil) + whichBlockSize + bodyBlockSize;
      jumpOffsets = new int[2];
      jumpOffsets[0] = bodyBlockSize;
      jumpOffsets[1] = ayBlockSize;
      return ayBlockSize + (forValue ? 1 : 0);
    }
    /// <summary>
    /// A false result keeps the original arguments and the constructor's selector. Types 13 and 14,
    /// and any type not listed, reach the final return true with nothing changed.
    /// </summary>
    bool RewriteSpecialForm(CompilerUtil aCompilerUtil) {
      switch (this.messageType) {
      case 0:
        return false;

      case 1:
        return RewriteIfTrue(aCompilerUtil);

      case 2:
        return this.RewriteIfFalse(aCompilerUtil);

      case 3:
        return this.RewriteIfTrueIfFalse(aCompilerUtil);

      case 4:
        return this.RewriteIfFalseIfTrue(aCompilerUtil);

      case 5:
        return this.RewriteAnd(aCompilerUtil);

      case 6:
        return this.RewriteOr(aCompilerUtil);

      case 7: 
      case 8: 
      case 9: 
      case 10:
        return this.RewriteWhile(aCompilerUtil);

      case 11: 
      case 12:
        return this.RewriteToDo(aCompilerUtil);

      case 13: 
      case 14:
        this.RewriteNoOp(aCompilerUtil);
        break;

      case 15: 
      case 16:
        return this.RewriteIfNil(aCompilerUtil);

      case 17:
        return this.RewriteIfNilIfNotNil(aCompilerUtil);

      case 18:
        return this.RewriteIfNotNilIfNil(aCompilerUtil);
      }
      return true;
    }
    /// <summary>
    /// The argument block goes first and a block of s_falseNode second, so the shared conditional code
    /// handles and: unchanged; or: mirrors this with s_trueNode first.
    /// </summary>
    bool RewriteAnd(CompilerUtil aCompilerUtil) {
      ParseNode[] tmpAst;

      tmpAst = new ParseNode[2];

      if (!FirstArgumentIsBlock(aCompilerUtil))
        return false;
      tmpAst[0] = argumentNodes[0];
      tmpAst[1] = Block.NullBlock(ParseNode.s_falseNode);
      argumentNodes = tmpAst;
      return true;
    }
    /// <summary>
    /// Checks only slot 0; aCompilerUtil is not read.
    /// </summary>
    bool FirstArgumentIsBlock(CompilerUtil aCompilerUtil) {
      return CheckBlock(argumentNodes[0]);
    }
    void RewriteNoOp(CompilerUtil aCompilerUtil) {
    }

    /// <summary>
    /// An empty nil block goes first so the real block sits in the second-branch slot. For effect,
    /// SizeConditional then takes its empty-first-branch path with a jump-if-true.
    /// </summary>
    bool RewriteIfFalse(CompilerUtil aCompilerUtil) {
      ParseNode[] tmpAst;

      tmpAst = new ParseNode[2];

      if (!FirstArgumentIsBlock(aCompilerUtil))
        return false;
      tmpAst[0] = Block.NullBlock(ParseNode.s_nilNode);
      tmpAst[1] = argumentNodes[0];
      argumentNodes = tmpAst;
      return true;
    }
    /// <summary>
    /// Both arguments must be blocks; they are swapped and the node becomes type 3, so one
    /// conditional path serves both spellings.
    /// </summary>
    bool RewriteIfFalseIfTrue(CompilerUtil aCompilerUtil) {
      if (!this.CheckBlock(argumentNodes[0]) || !this.CheckBlock(argumentNodes[1]))
        return false;
      selector = compilerUtil.CreateLiteralSelector(Vm.InternSymbol("ifTrue:ifFalse:"));
      messageType = 3;
      ParseNode first = argumentNodes[0];
      argumentNodes[0] = argumentNodes[1];
      argumentNodes[1] = first;
      return true;
    }
    /// <summary>
    /// ifNotNil: (16) becomes ifNil:ifNotNil: (17) with an empty first block and is rewritten
    /// again, ending as ifTrue:ifFalse: on "receiver == s_nilNode".
    /// </summary>
    bool RewriteIfNil(CompilerUtil aCompilerUtil) {
      // Type 15 only checks the block, keeps its one-slot layout and goes to EmitNilCheck. Type 16
      // is converted below.
      if (!FirstArgumentIsBlock(aCompilerUtil))
        return false;
      if (this.messageType == 16) {
        this.selector = compilerUtil.CreateLiteralSelector(Vm.InternSymbol("ifNil:ifNotNil:"));
        this.messageType = 17;
        ParseNode[] newArr = new ParseNode[2];
        newArr[0] = Block.NullBlock(ParseNode.s_nilNode);
        newArr[1] = this.argumentNodes[0];
        this.argumentNodes = newArr;
        // Re-dispatches with type 17, which reaches RewriteIfNilIfNotNil; its result is not used
        // and true is returned.
        this.RewriteSpecialForm(aCompilerUtil);
        return true;
      }
      else
        return this.CheckBlock(argumentNodes[0]);
    }
    /// <summary>
    /// The receiver is wrapped in a plain "==" send against s_nilNode, so the nil test reuses the type
    /// 3 conditional path.
    /// </summary>
    bool RewriteIfNilIfNotNil(CompilerUtil aCompilerUtil) {
      if (!this.CheckBlock(argumentNodes[0]) || !this.CheckBlock(argumentNodes[1]))
        return false;
      selector = compilerUtil.CreateLiteralSelector(Vm.InternSymbol("ifTrue:ifFalse:"));
      messageType = 3;
      System.Collections.ArrayList args = new System.Collections.ArrayList();
      args.Add(ParseNode.s_nilNode);
      // The new inner node has type 0, so its constructor does no rewrite and builds the "==" send
      // with s_nilNode as its single argument.
      this.receiver = new MessageNode(this.receiver, Vm.InternSymbol("=="), args, 0, aCompilerUtil);
      return true;
    }
    /// <summary>
    /// Same conversion as RewriteIfNilIfNotNil, with the blocks swapped so the not-nil block runs
    /// when "== nil" is false.
    /// </summary>
    bool RewriteIfNotNilIfNil(CompilerUtil aCompilerUtil) {
      if (!this.CheckBlock(argumentNodes[0]) || !this.CheckBlock(argumentNodes[1]))
        return false;
      selector = compilerUtil.CreateLiteralSelector(Vm.InternSymbol("ifTrue:ifFalse:"));
      messageType = 3;
      System.Collections.ArrayList args = new System.Collections.ArrayList();
      args.Add(ParseNode.s_nilNode);
      this.receiver = new MessageNode(this.receiver, Vm.InternSymbol("=="), args, 0, aCompilerUtil);
      var ast = new ParseNode[2];
      ast[0] = argumentNodes[1];
      ast[1] = argumentNodes[0];
      argumentNodes = ast;
      return true;
    }
    /// <summary>
    /// The real block takes the first-branch slot and an empty nil block the second, giving
    /// effect-form ifTrue: its empty-second-branch size path.
    /// </summary>
    bool RewriteIfTrue(CompilerUtil aCompilerUtil) {
      ParseNode[] tmp;

      tmp = new ParseNode[2];

      if (!FirstArgumentIsBlock(aCompilerUtil))
        return false;
      tmp[0] = argumentNodes[0];
      tmp[1] = Block.NullBlock(ParseNode.s_nilNode);
      argumentNodes = tmp;
      return true;
    }
    /// <summary>
    /// Already in the two-slot layout; only the block checks are needed.
    /// </summary>
    bool RewriteIfTrueIfFalse(CompilerUtil aCompilerUtil) {
      return CheckBlock(argumentNodes[0]) && CheckBlock(argumentNodes[1]);
    }

    /// <summary>
    /// With a block of s_trueNode first, a true receiver yields true and a false receiver runs the
    /// argument block.
    /// </summary>
    bool RewriteOr(CompilerUtil aCompilerUtil) {
      ParseNode[] arrayOfNodes;

      arrayOfNodes = new ParseNode[2];

      if (!this.FirstArgumentIsBlock(aCompilerUtil))
        return false;
      arrayOfNodes[0] = Block.NullBlock(ParseNode.s_trueNode);
      arrayOfNodes[1] = this.argumentNodes[0];
      this.argumentNodes = arrayOfNodes;
      return true;
    }
    /// <summary>
    /// The last argument must be a one-argument block whose receiver is a variable node; that
    /// receiver becomes the loop index.
    /// </summary>
    bool RewriteToDo(CompilerUtil aCompilerUtil) {
      if (!(this.argumentNodes[this.argumentNodes.Length - 1] is Block) || this.argumentNodes[this.argumentNodes.Length - 1].NumberOfArguments() != 1 || !this.argumentNodes[this.argumentNodes.Length - 1].GetReceiver().IsVariableNode())
        return false;
      ParseNode index;
      ParseNode increment;
      ParseNode init;
      ParseNode block;
      ParseNode incr;

      // With three arguments (to:by:do:), the step must be a nonzero integer literal; for example
      // by: 0 or a computed step is rejected. Otherwise the step is a literal 1.
      if (this.argumentNodes.Length == 3) {
        incr = this.argumentNodes[1];
        if (!incr.IsLiteralNode() || incr.ConstantValue().IntGet() == 0)
          return false;
      }
      else {
        incr = compilerUtil.CreateLiteral(new Dalsavo.VInteger(1));
      }
      // The two-argument to:do: form is recast as to:by:do: with type 12.
      if (this.argumentNodes.Length < 3) {
        this.selector = compilerUtil.CreateLiteralSelector(Vm.InternSymbol("to:by:do:"));
        this.messageType = 12;
      }
      block = this.argumentNodes[this.argumentNodes.Length - 1];
      index = block.GetReceiver();
      init = new AssignmentNode(((TempVar)index), this.receiver, aCompilerUtil);
      ParseNode limit = argumentNodes[0];
      ParseNode limitSetup;
      // A variable or integer-literal limit is used directly in the test. Any other expression is
      // stored once, before the loop, into a temporary named after the index with the suffix
      // "_dummy_".
      if (limit.IsVariableNode() || limit.IsLiteralNode())
        limitSetup = ParseNode.s_nilNode;
      else {
        limit = compilerUtil.CreateTemporary(index.LiteralValue() + "_dummy_", 0);
        limitSetup = new AssignmentNode(((TempVar)limit), argumentNodes[0], aCompilerUtil);
      }
      ParseNode test;
      System.Collections.ArrayList args1 = new System.Collections.ArrayList();
      args1.Add(limit);
      // A positive step tests with the Le selector and a negative step with the Ge selector; for
      // example by: -1 uses Ge.
      test = new MessageNode(index, incr.LiteralValue().IntGet() > 0 ? Vm.StdSelectorLe() : Vm.StdSelectorGe(), args1, 0, aCompilerUtil);
      System.Collections.ArrayList argsl = new System.Collections.ArrayList();
      argsl.Add(incr);
      // Builds the increment as an assignment of "index + step" back into the index.
      increment = new AssignmentNode(((TempVar)index), new MessageNode(index, Vm.StdSelectorAdd(), argsl, 0, aCompilerUtil), aCompilerUtil);
      // Slot order is relied on by SizeToDoLoop and EmitToDoLoop: 0 limit, 1 step, 2 block, 3
      // start assignment, 4 loop test, 5 increment, 6 limit setup or s_nilNode.
      this.argumentNodes = new ParseNode[7];
      this.argumentNodes[0] = limit;
      this.argumentNodes[1] = incr;
      this.argumentNodes[2] = block;
      this.argumentNodes[3] = init;
      this.argumentNodes[4] = test;
      this.argumentNodes[5] = increment;
      this.argumentNodes[6] = limitSetup;
      return true;
    }
    /// <summary>
    /// The receiver must be a block. The argument-less forms 9 and 10 get an empty nil body: type
    /// 10 becomes whileTrue: (8) and type 9 becomes whileFalse: (7).
    /// </summary>
    bool RewriteWhile(CompilerUtil aCompilerUtil) {
      if (!CheckBlock(receiver))
        return false;
      if (this.argumentNodes.Length == 0) {
        argumentNodes = new ParseNode[1];
        argumentNodes[0] = Block.NullBlock(ParseNode.s_nilNode);
        if (messageType == 10) {
          selector = compilerUtil.CreateLiteralSelector(Vm.InternSymbol("whileTrue:"));
          messageType = 8;
        }
        else {
          selector = compilerUtil.CreateLiteralSelector(Vm.InternSymbol("whileFalse:"));
          messageType = 7;
        }
        return true;
      }
      else {
        if (!this.FirstArgumentIsBlock(aCompilerUtil))
          return false;
        // With a body block, type 8 gets whileTrue: and every other type whileFalse:, the text
        // EmitWhileLoop and SizeWhileLoop test.
        selector = compilerUtil.CreateLiteralSelector(messageType == 8 ? Vm.InternSymbol("whileTrue:") : Vm.InternSymbol("whileFalse:"));
        return true;
      }
    }
  }

  ///////////////////////////////////////
  public class CodeStack : Stack {
    /// <summary>
    /// High-water mark of Count; pops never lower it.
    /// </summary>
    int maxDepth;
    public CodeStack() {
      this.maxDepth = 0;
    }
    /// <summary>
    /// Records the new depth after each push, so maxDepth never falls below the largest Count seen.
    /// </summary>
    public override void Push(object obj) {
      base.Push(obj);
      this.maxDepth = Math.Max(this.Count, this.maxDepth);
    }
    /// <summary>
    /// Pops n entries one at a time; Stack.Pop throws InvalidOperationException if fewer than n
    /// remain.
    /// </summary>
    public void Pop(int n) {
      for (int i = 0; i < n; ++i)
        this.Pop();
    }
    /// <summary>
    /// Returns the deepest point reached, not the current Count.
    /// </summary>
    public int Size() {
      return this.maxDepth;
    }
  }
}
