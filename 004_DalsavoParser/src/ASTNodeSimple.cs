using Dalsavo;
using System.Collections;
using System;
using Kernel;
using z_jx_z = DalsavoParser.z_jx_z;
using z_jw_z = DalsavoParser.z_jw_z;
using z_ju_z = DalsavoParser.z_ju_z;
using z_jt_z = DalsavoParser.z_jt_z;
using z_jv_z = DalsavoParser.z_jv_z;
using z_jn_z = DalsavoParser.z_jn_z;
using z_jr_z = DalsavoParser.z_jr_z;
using z_jy_z = DalsavoParser.z_jy_z;
using z_jp_z = DalsavoParser.z_jp_z;
using z_js_z = DalsavoParser.z_js_z;
using z_jo_z = DalsavoParser.z_jo_z;
using DalsavoParser;

namespace DalsavoParser {
  //////////////////////////////////////////////////////////
  public class z_jv_z : z_jn_z {
    Dalsavo.VSymbol variableName;
    public z_jv_z(Dalsavo.VSymbol name, int aCode): base(name, aCode) {
      variableName = name;
    }
    public z_jv_z(Dalsavo.VSymbol name, Dalsavo.VOop aKey, int aCode): base(aKey, aCode) {
      variableName = name;
    }
    /// <summary>
    /// Codes below 115 count as true here.
    /// </summary>
    public override bool z_ls_z() {
      return this.z_ky_z < 115;
    }
    public override void z_lh_z(z_jy_z stack, ArrayList bytecodes) {
      if (this.z_ky_z < 256) {
        // Code 133 is pushed as byte 112 instead of itself.
        if (this.z_ky_z == 133)
          bytecodes.Add((byte)112);
        else
          bytecodes.Add(this.z_ky_z);
        stack.Push(this);
      }
      else {
        this.z_lb_z(128, bytecodes);
        stack.Push(this);
      }
    }
    public override void z_lj_z(z_jy_z stack, ArrayList bytecodes) {
      this.z_lb_z(129, bytecodes);
    }
    public override void z_li_z(z_jy_z stack, ArrayList bytecodes) {
      switch (this.z_ky_z) {
      // Codes 0-7 map to 96-103 and 16-23 to 104-111, each one byte; for example 18 gives 106.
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
        // High byte 4 with low byte above 63 emits the 129 form, then z_ml_z, and drops the extra
        // pushed value; for example 1094 (4*256 + 70). Other codes use the 130 form.
        if (this.z_ky_z >= 256 && this.z_ky_z % 256 > 63 && this.z_ky_z / 256 == 4) {
          this.z_lb_z(129, bytecodes);
          this.z_ml_z(stack, bytecodes);
          stack.Pop();
        }
        else
          this.z_lb_z(130, bytecodes);
        break;
      }
    }
    public override bool z_nl_z() {
      return true;
    }
    public override int z_lm_z(z_js_z aCompilerUtil) {
      if (this.z_ky_z < 256)
        return 2;
      else if (this.z_ky_z % 256 <= 63)
        return 2;
      else
        return 3;
    }
    /// <summary>
    /// Must match the bytes emitted: under 24 one byte, under 256 two, low byte up to 63 two, high
    /// byte 1 three, high byte 4 four, for example 1094 gives 4. Any other code counts 0.
    /// </summary>
    public override int z_ll_z(z_js_z aCompilerUtil) {
      if (this.z_ky_z < 24)
        return 1;
      else if (this.z_ky_z < 256)
        return 2;
      else if (this.z_ky_z % 256 <= 63)
        return 2;
      else if (this.z_ky_z / 256 == 1)
        return 3;
      else if (this.z_ky_z / 256 == 4)
        return 4;
      else
        return 0;
    }
  }

  ///////////////////////////////////////////////////////////
  public class z_jt_z : z_jv_z {
    z_jx_z valueNode;
    public z_jt_z(Dalsavo.VSymbol name, Dalsavo.VOop aKey, int aCode): base(name, aKey, aCode) {
      this.valueNode = null;
    }
    /// <summary>
    /// With no value node this is an ordinary variable; store and pop-store then emit nothing of
    /// their own.
    /// </summary>
    public override void z_lg_z(z_jy_z stack, ArrayList bytecodes) {
      if (valueNode == null)
        base.z_lg_z(stack, bytecodes);
      else {
        if (this.z_ky_z < 256)
          bytecodes.Add(this.z_ky_z);
        else
          this.z_lb_z(128, bytecodes);
        stack.Push(this);
      }
    }
    public override void z_lj_z(z_jy_z stack, ArrayList bytecodes) {
      if (valueNode == null)
        base.z_lj_z(stack, bytecodes);
    }
    public override void z_li_z(z_jy_z stack, ArrayList bytecodes) {
      if (valueNode == null)
        base.z_li_z(stack, bytecodes);
    }
    /// <summary>
    /// A binding that is both a variable binding and a special write binding adds no bytes; every
    /// other case uses the base size.
    /// </summary>
    public override int z_lm_z(z_js_z aCompilerUtil) {
      if (!z_aw_z.IsVariableBinding() || !z_aw_z.IsSpecialWriteBinding())
        return base.z_lm_z(aCompilerUtil);
      else
        return 0;
    }
    public override int z_ll_z(z_js_z aCompilerUtil) {
      if (!z_aw_z.IsVariableBinding() || !z_aw_z.IsSpecialWriteBinding())
        return base.z_ll_z(aCompilerUtil);
      else
        return 0;
    }
  }

  ///////////////////////////////////////////////
  public class z_ju_z : z_jn_z {
    Dalsavo.VOop literalValue;

    public z_ju_z(Dalsavo.VOop aValue, int aCode): base(aValue, aCode) {
      literalValue = aValue;
    }
    public override Dalsavo.VOop AsObject() {
      return literalValue;
    }
    public override void z_lh_z(z_jy_z stack, ArrayList bytecodes) {
      if (this.z_ky_z < 256)
        bytecodes.Add(this.z_ky_z);
      else
        this.z_lb_z(128, bytecodes);
      stack.Push(this);
    }
    public override bool z_nj_z() {
      return this.literalValue.IsInteger();
    }
    public override Dalsavo.VOop z_nk_z() {
      return this.literalValue;
    }
    /// <summary>
    /// Literal indexes 0-31 become one-byte codes 32-63; for example index 5 gives 37. Higher
    /// indexes get 768 + index, so index 40 gives 808 and takes the 128 form in z_lh_z.
    /// </summary>
    public override void z_kt_z(z_js_z aCompilerUtil) {
      int tmp = aCompilerUtil.z_my_z(literalValue);

      if (tmp == 0)
        this.z_ky_z = 32;
      else if (tmp == 1)
        this.z_ky_z = 33;
      else if (tmp == 2)
        this.z_ky_z = 34;
      else if (tmp == 3)
        this.z_ky_z = 35;
      else if (tmp == 4)
        this.z_ky_z = 36;
      else if (tmp == 5)
        this.z_ky_z = 37;
      else if (tmp == 6)
        this.z_ky_z = 38;
      else if (tmp == 7)
        this.z_ky_z = 39;
      else if (tmp == 8)
        this.z_ky_z = 40;
      else if (tmp == 9)
        this.z_ky_z = 41;
      else if (tmp == 10)
        this.z_ky_z = 42;
      else if (tmp == 11)
        this.z_ky_z = 43;
      else if (tmp == 12)
        this.z_ky_z = 44;
      else if (tmp == 13)
        this.z_ky_z = 45;
      else if (tmp == 14)
        this.z_ky_z = 46;
      else if (tmp == 15)
        this.z_ky_z = 47;
      else if (tmp == 16)
        this.z_ky_z = 48;
      else if (tmp == 17)
        this.z_ky_z = 49;
      else if (tmp == 18)
        this.z_ky_z = 50;
      else if (tmp == 19)
        this.z_ky_z = 51;
      else if (tmp == 20)
        this.z_ky_z = 52;
      else if (tmp == 21)
        this.z_ky_z = 53;
      else if (tmp == 22)
        this.z_ky_z = 54;
      else if (tmp == 23)
        this.z_ky_z = 55;
      else if (tmp == 24)
        this.z_ky_z = 56;
      else if (tmp == 25)
        this.z_ky_z = 57;
      else if (tmp == 26)
        this.z_ky_z = 58;
      else if (tmp == 27)
        this.z_ky_z = 59;
      else if (tmp == 28)
        this.z_ky_z = 60;
      else if (tmp == 29)
        this.z_ky_z = 61;
      else if (tmp == 30)
        this.z_ky_z = 62;
      else if (tmp == 31)
        this.z_ky_z = 63;
      else
        this.z_ky_z = 768 + tmp;
    }
  }

  ////////////////////////////////////////////////////
  public class z_jw_z : z_jx_z {
    z_jx_z[] argumentNodes;
    z_js_z compilerUtil;
    z_ka_z compareSelector;
    z_jx_z receiver;
    z_ka_z selector;
    int[] jumpOffsets;
    int messageType;
    public z_jw_z(z_jx_z aReceiver, Dalsavo.VSymbol aSelector, ArrayList arguments, int msgType, z_js_z aCompilerUtil) {
      receiver = aReceiver;
      messageType = msgType;
      argumentNodes = new z_jx_z[arguments.Count];
      for (int i = 0; i < arguments.Count; ++i)
        argumentNodes[i] = (z_jx_z)arguments[i];
      compilerUtil = aCompilerUtil;
      // After a successful rewrite the selector may still be unset, and the "super" symbol fills
      // it.
      if (this.RewriteSpecialForm(compilerUtil)) {
        if (selector == null)
          selector = aCompilerUtil.z_na_z(Vm.InternSymbol("super"));
      }
      else {
        selector = compilerUtil.z_mh_z(aSelector);
        // Only a z_mt_z receiver triggers z_ng_z, and the same test later picks the z_nw_z/z_mi_z
        // send variant.
        if (receiver == z_jx_z.z_mt_z)
          compilerUtil.z_ng_z();
      }
    }
    public override Dalsavo.VOop AsObject() {
      Dalsavo.VOop aReceiver = receiver.AsObject();
      Dalsavo.VOop[] arguments = new Dalsavo.VOop[argumentNodes.Length];
      for (int i = 0; i < argumentNodes.Length; ++i) {
        arguments[i] = argumentNodes[i].AsObject();
      }
      return new Dalsavo.VMessage(aReceiver.Value(), ((Dalsavo.VSymbol)selector.z_lc_z()), arguments);
    }
    /// <summary>
    /// Hands the receiver over and clears it, so later passes skip it through their null checks.
    /// </summary>
    public override IAbstractNode z_by_z() {
      z_jx_z aReceiver = this.receiver;
      this.receiver = null;
      return aReceiver;
    }
    /// <summary>
    /// Requires a node that is both z_ls_z and a z_jp_z; anything else raises an error and returns
    /// false.
    /// </summary>
    public bool z_nq_z(z_jx_z aNode) {
      if (!aNode.z_ls_z() || !(aNode is z_jp_z)) {
        Vm.Error("must be block node");
        return false;
      }
      else
        return true;
    }
    void EmitNoOp(z_jy_z stack, ArrayList bytecodes, bool forValue) {
    }
    public override void z_la_z(z_jy_z stack, ArrayList bytecodes) {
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
        base.z_la_z(stack, bytecodes);
        break;
      }
    }
    public override void z_lh_z(z_jy_z stack, ArrayList bytecodes) {
      if (this.messageType > 0) {
        this.z_ad_z = 0;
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
        if (this.receiver != null)
          this.receiver.z_lh_z(stack, bytecodes);
        for (int i = 0; i < this.argumentNodes.Length; ++i) {
          this.argumentNodes[i].z_lh_z(stack, bytecodes);
        }
        // The argument count given to z_nw_z must match the values pushed above it.
        this.selector.z_nw_z(stack, this.argumentNodes.Length, bytecodes, (this.receiver == z_jx_z.z_mt_z));
        this.z_ad_z = bytecodes.Count;
      }
    }
    void EmitConditional(z_jy_z stack, ArrayList bytecodes, bool forValue) {
      z_jx_z firstBlock;
      int argSize;
      z_jx_z secondBlock;
      // jumpOffsets is filled only by the Size* methods, so the matching size pass must run before
      // any Emit* method or this read finds no array. Here [0] is the size of argumentNodes[0] and
      // [1] is the size of argumentNodes[1] (0 when that side is left out).
      int firstBlockOffset = jumpOffsets[0];
      argSize = jumpOffsets[1];
      // For effect only, when both offsets are non-zero neither branch was dropped, and the node
      // is emitted through the base path instead of as an inline jump.
      if (!forValue && firstBlockOffset * argSize > 0)
        base.z_la_z(stack, bytecodes);
      else {

      secondBlock = argumentNodes[0];
      firstBlock = argumentNodes[1];

      receiver.z_kw_z(stack, bytecodes);

      if (forValue) {
        this.z_nx_z(false, firstBlockOffset, stack, bytecodes);
        secondBlock.z_kw_z(stack, bytecodes);
        // Only one branch runs at runtime, so one of the two branch values is taken off the
        // tracked depth to keep maxDepth exact.
        stack.Pop(1);
        // A first branch that ends in z_bx_z needs no jump over the other branch; SizeConditional
        // leaves out the same z_oe_z bytes, so the two counts stay equal.
        if (!secondBlock.z_bx_z())
          this.z_ny_z(argSize, bytecodes);
        firstBlock.z_kw_z(stack, bytecodes);
      }
      else if (firstBlockOffset > 0) {
        this.z_nx_z(false, firstBlockOffset, stack, bytecodes);
        secondBlock.z_kw_z(stack, bytecodes);
      }
      else {
        this.z_nx_z(true, argSize, stack, bytecodes);
        firstBlock.z_kw_z(stack, bytecodes);
      }
      }
    }
    void EmitNilCheck(z_jy_z stack, ArrayList bytecodes, bool forValue)
    {
      z_jx_z secondBlock = argumentNodes[0];
      int firstBlockOffset = jumpOffsets[0];

      receiver.z_lh_z(stack, bytecodes);

      if (forValue) {
        bytecodes.Add((byte)136);
        stack.Push(this);
      }

      bytecodes.Add((byte)115);
      stack.Push(this);

      compareSelector.z_lv_z(stack, 1, bytecodes);
      z_nx_z((messageType == 16), firstBlockOffset, stack, bytecodes);

      if (forValue) {
        stack.Pop();
        this.z_ml_z(stack, bytecodes);
      }
      else {
        secondBlock.z_lu_z(stack, bytecodes);
      }
    }
    void EmitToDoLoop(z_jy_z stack, ArrayList bytecodes, bool forValue) {
      z_jx_z addArgBlock;
      z_jx_z predicateBlock;
      z_jx_z bodyBlock;
      z_jx_z yayBlock;
      int bodyBlockOffset;
      int yayBlockOffset;
      z_jx_z nayBlock;

      predicateBlock = argumentNodes[2];
      yayBlock = argumentNodes[3];
      nayBlock = argumentNodes[4];
      bodyBlock = argumentNodes[5];
      addArgBlock = argumentNodes[6];

      bodyBlockOffset = jumpOffsets[0];
      yayBlockOffset = jumpOffsets[1];
      // z_mu_z in slot 6 means the limit needed no temporary, so no setup code is emitted for it.
      if (addArgBlock != z_jx_z.z_mu_z)
        addArgBlock.z_la_z(stack, bytecodes);
      yayBlock.z_la_z(stack, bytecodes);
      nayBlock.z_lh_z(stack, bytecodes);
      
      this.z_nx_z(false, bodyBlockOffset, stack, bytecodes);
      
      predicateBlock.z_lu_z(stack, bytecodes);
      bodyBlock.z_la_z(stack, bytecodes);
      this.z_ny_z(-yayBlockOffset, bytecodes);

      if (forValue) {
        bytecodes.Add((byte)115);
        stack.Push(this);
      }
    }
    void EmitWhileLoop(z_jy_z stack, ArrayList bytecodes, bool forValue) {
      z_jx_z predicateBlock = receiver;
      int arg;
      z_jx_z bodyBlock = argumentNodes[0];
      int predicateBlockOffset = jumpOffsets[0];
      arg = jumpOffsets[1];

      predicateBlock.z_kw_z(stack, bytecodes);
      
      this.z_nx_z(selector.z_lc_z().ToString() == "whileFalse:", predicateBlockOffset, stack, bytecodes);

      bodyBlock.z_lu_z(stack, bytecodes);
      this.z_ny_z(-arg, bytecodes);

      if (forValue) {
        bytecodes.Add((byte)115);
        stack.Push(this);
      }
    }
    public override void z_kr_z(z_js_z aCompilerUtil) {
      foreach (z_jx_z aNode in argumentNodes)
        aNode.z_kr_z(aCompilerUtil);
      if (receiver != null)
        this.receiver.z_kr_z(aCompilerUtil);
      // The selector is registered as a literal after arguments and receiver, so literal indexes
      // follow that order.
      aCompilerUtil.z_my_z(selector.AsObject());
    }
    public override void z_kt_z(z_js_z aCompilerUtil) {
      if (receiver != null)
        this.receiver.z_kt_z(aCompilerUtil);
      if (this.selector != null)
        this.selector.z_kt_z(aCompilerUtil);
      foreach (z_jx_z aNode in this.argumentNodes)
        aNode.z_kt_z(aCompilerUtil);
    }

    int SizeNoOp(z_js_z aCompilerUtil, bool forValue) {
      return 0;
    }
    public override int z_ld_z(z_js_z aCompilerUtil) {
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
        return base.z_ld_z(aCompilerUtil);
      }
    }
    public override int z_le_z(z_js_z aCompilerUtil) {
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
        int count;
        count = this.selector.z_mi_z(aCompilerUtil, argumentNodes.Length, this.receiver == z_jx_z.z_mt_z);
        if (this.receiver != null)
          count += this.receiver.z_le_z(aCompilerUtil);
        foreach (z_jx_z aNode in this.argumentNodes)
          count += aNode.z_le_z(aCompilerUtil);
        return count;
      }
    }
    /// <summary>
    /// Must agree byte for byte with EmitConditional and is where jumpOffsets gets set. For effect,
    /// when neither argument is the empty z_mu_z block, the base size is returned and no offsets
    /// are stored.
    /// </summary>
    int SizeConditional(z_js_z aCompilerUtil, bool forValue) {
      int thenBlockSize;
      int elseBlockSize;
      z_jx_z firstBlock;
      z_jx_z secondBlock;
      int blockSize1;

      secondBlock = argumentNodes[0];
      firstBlock = argumentNodes[1];

      if (!forValue && !secondBlock.z_mc_z(z_jx_z.z_mu_z) && !firstBlock.z_mc_z(z_jx_z.z_mu_z))
        return base.z_ld_z(aCompilerUtil);
      if (forValue) {
        elseBlockSize = firstBlock.z_ku_z(aCompilerUtil);
        // In value form the jump after the first branch covers elseBlockSize; for example a first
        // branch of 5 and a second of 3 give blockSize1 = 5 + z_oe_z(3).
        blockSize1 = secondBlock.z_ku_z(aCompilerUtil) + ((secondBlock.z_bx_z()) ? 0 : this.z_oe_z(elseBlockSize));
        thenBlockSize = this.z_of_z(false, blockSize1);
      }
      else if (firstBlock.z_mc_z(z_jx_z.z_mu_z)) {
        elseBlockSize = 0;
        blockSize1 = secondBlock.z_ku_z(aCompilerUtil);
        thenBlockSize = this.z_of_z(false, blockSize1);
      }
      else {
        blockSize1 = 0;
        elseBlockSize = firstBlock.z_ku_z(aCompilerUtil);
        thenBlockSize = z_of_z(true, elseBlockSize);
      }
      this.jumpOffsets = new int[2];
      jumpOffsets[0] = blockSize1;
      jumpOffsets[1] = elseBlockSize;
      return receiver.z_le_z(aCompilerUtil) + thenBlockSize + blockSize1 + elseBlockSize;
    }
    /// <summary>
    /// The "==" selector is interned here and reused by EmitNilCheck, so sizing must come first.
    /// The constant 2 covers bytes 136 and 115 in value form; 1 covers byte 115 alone for effect.
    /// </summary>
    int SizeNilCheck(z_js_z aCompilerUtil, bool forValue) {
      compareSelector = compilerUtil.z_mh_z(Vm.InternSymbol("=="));
      jumpOffsets = new int[1];
      z_jx_z secondBlock = argumentNodes[0];
      int count;
      int blockSize1;
      if (forValue) {
        blockSize1 = 1 + secondBlock.z_ku_z(aCompilerUtil);
        jumpOffsets[0] = blockSize1;
        count = receiver.z_le_z(aCompilerUtil) + 2 + compareSelector.z_mi_z(aCompilerUtil, 1, false) + this.z_of_z(messageType == 16, blockSize1) + blockSize1;
        return count;
      }
      else {
        blockSize1 = secondBlock.z_mg_z(aCompilerUtil);
        jumpOffsets[0] = blockSize1;
        count = receiver.z_le_z(aCompilerUtil) + 1 + compareSelector.z_mi_z(aCompilerUtil, 1, false) + z_of_z(messageType == 16, blockSize1) + blockSize1;
        return count;
      }
    }
    int SizeToDoLoop(z_js_z aCompilerUtil, bool forValue) {
      z_jx_z addArgBlock;
      z_jx_z receiver2;
      int blockSize2;
      z_jx_z receiver1;
      int blockSize1;
      z_jx_z nayBlock;
      int yayBlockSize;
      z_jx_z yayBlock;
      z_jx_z bodyBlock;
      receiver2 = argumentNodes[2];
      receiver1 = receiver2.z_mz_z();
      yayBlock = argumentNodes[3];
      nayBlock = argumentNodes[4];
      bodyBlock = argumentNodes[5];
      addArgBlock = argumentNodes[6];

      blockSize1 = yayBlock.z_ld_z(aCompilerUtil);
      if (addArgBlock != z_jx_z.z_mu_z)
        blockSize1 += addArgBlock.z_ld_z(aCompilerUtil);

      // Same layout as the while loop: test, body and 2 extra bytes, with yayBlockSize as the span
      // that EmitToDoLoop jumps back over with a negative offset.
      blockSize2 = receiver2.z_mg_z(aCompilerUtil) + bodyBlock.z_ld_z(aCompilerUtil) + 2;
      yayBlockSize = nayBlock.z_le_z(aCompilerUtil) + z_of_z(false, blockSize2) + blockSize2;
      this.jumpOffsets = new int[2];
      jumpOffsets[0] = blockSize2;
      jumpOffsets[1] = yayBlockSize;

      return blockSize1 + yayBlockSize + (forValue ? 1 : 0);
    }
    int SizeWhileLoop(z_js_z aCompilerUtil, bool forValue) {
      int whichBlockSize;
      z_jx_z predicateBlock = receiver;
      int ayBlockSize;
      z_jx_z bodyBlock = argumentNodes[0];
      // The body gets 2 extra bytes on top of its own size; ayBlockSize spans predicate, test jump
      // and body, and EmitWhileLoop negates it for the jump back to the predicate.
      int bodyBlockSize = bodyBlock.z_mg_z(aCompilerUtil) + 2;
      whichBlockSize = this.z_of_z(selector.z_lc_z().ToString() == "whileFalse:", bodyBlockSize);
      ayBlockSize = predicateBlock.z_ku_z(aCompilerUtil) + whichBlockSize + bodyBlockSize;
      jumpOffsets = new int[2];
      jumpOffsets[0] = bodyBlockSize;
      jumpOffsets[1] = ayBlockSize;
      return ayBlockSize + (forValue ? 1 : 0);
    }
    /// <summary>
    /// Returns false when the send should stay ordinary. Types 13 and 14 fall through to true with
    /// nothing rewritten, so they compile to no bytes.
    /// </summary>
    bool RewriteSpecialForm(z_js_z aCompilerUtil) {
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
    /// The argument block goes first and a block of z_mv_z second, so the shared conditional code
    /// handles and: unchanged; or: mirrors this with z_mw_z first.
    /// </summary>
    bool RewriteAnd(z_js_z aCompilerUtil) {
      z_jx_z[] tmpAst;

      tmpAst = new z_jx_z[2];

      if (!FirstArgumentIsBlock(aCompilerUtil))
        return false;
      tmpAst[0] = argumentNodes[0];
      tmpAst[1] = z_jp_z.z_mj_z(z_jx_z.z_mv_z);
      argumentNodes = tmpAst;
      return true;
    }
    bool FirstArgumentIsBlock(z_js_z aCompilerUtil) {
      return z_nq_z(argumentNodes[0]);
    }
    void RewriteNoOp(z_js_z aCompilerUtil) {
    }

    bool RewriteIfFalse(z_js_z aCompilerUtil) {
      z_jx_z[] tmpAst;

      tmpAst = new z_jx_z[2];

      if (!FirstArgumentIsBlock(aCompilerUtil))
        return false;
      tmpAst[0] = z_jp_z.z_mj_z(z_jx_z.z_mu_z);
      tmpAst[1] = argumentNodes[0];
      argumentNodes = tmpAst;
      return true;
    }
    /// <summary>
    /// Swapping the blocks turns this into ifTrue:ifFalse: (type 3), so only one ordering needs
    /// emitting code.
    /// </summary>
    bool RewriteIfFalseIfTrue(z_js_z aCompilerUtil) {
      if (!this.z_nq_z(argumentNodes[0]) || !this.z_nq_z(argumentNodes[1]))
        return false;
      selector = compilerUtil.z_mh_z(Vm.InternSymbol("ifTrue:ifFalse:"));
      messageType = 3;
      z_jx_z first = argumentNodes[0];
      argumentNodes[0] = argumentNodes[1];
      argumentNodes[1] = first;
      return true;
    }
    /// <summary>
    /// ifNotNil: (16) becomes ifNil:ifNotNil: (17) with an empty first block and is rewritten
    /// again, ending as ifTrue:ifFalse: on "receiver == z_mu_z".
    /// </summary>
    bool RewriteIfNil(z_js_z aCompilerUtil) {
      if (!FirstArgumentIsBlock(aCompilerUtil))
        return false;
      if (this.messageType == 16) {
        this.selector = compilerUtil.z_mh_z(Vm.InternSymbol("ifNil:ifNotNil:"));
        this.messageType = 17;
        z_jx_z[] newArr = new z_jx_z[2];
        newArr[0] = z_jp_z.z_mj_z(z_jx_z.z_mu_z);
        newArr[1] = this.argumentNodes[0];
        this.argumentNodes = newArr;
        this.RewriteSpecialForm(aCompilerUtil);
        return true;
      }
      else
        return this.z_nq_z(argumentNodes[0]);
    }
    /// <summary>
    /// The receiver is wrapped in a plain "==" send against z_mu_z, so the nil test reuses the type
    /// 3 conditional path.
    /// </summary>
    bool RewriteIfNilIfNotNil(z_js_z aCompilerUtil) {
      if (!this.z_nq_z(argumentNodes[0]) || !this.z_nq_z(argumentNodes[1]))
        return false;
      selector = compilerUtil.z_mh_z(Vm.InternSymbol("ifTrue:ifFalse:"));
      messageType = 3;
      System.Collections.ArrayList args = new System.Collections.ArrayList();
      args.Add(z_jx_z.z_mu_z);
      this.receiver = new z_jw_z(this.receiver, Vm.InternSymbol("=="), args, 0, aCompilerUtil);
      return true;
    }
    bool RewriteIfNotNilIfNil(z_js_z aCompilerUtil) {
      if (!this.z_nq_z(argumentNodes[0]) || !this.z_nq_z(argumentNodes[1]))
        return false;
      selector = compilerUtil.z_mh_z(Vm.InternSymbol("ifTrue:ifFalse:"));
      messageType = 3;
      System.Collections.ArrayList args = new System.Collections.ArrayList();
      args.Add(z_jx_z.z_mu_z);
      this.receiver = new z_jw_z(this.receiver, Vm.InternSymbol("=="), args, 0, aCompilerUtil);
      // Arguments are swapped so the ifNil: block sits where the true branch is expected.
      var ast = new z_jx_z[2];
      ast[0] = argumentNodes[1];
      ast[1] = argumentNodes[0];
      argumentNodes = ast;
      return true;
    }
    bool RewriteIfTrue(z_js_z aCompilerUtil) {
      z_jx_z[] tmp;

      tmp = new z_jx_z[2];

      if (!FirstArgumentIsBlock(aCompilerUtil))
        return false;
      tmp[0] = argumentNodes[0];
      tmp[1] = z_jp_z.z_mj_z(z_jx_z.z_mu_z);
      argumentNodes = tmp;
      return true;
    }
    bool RewriteIfTrueIfFalse(z_js_z aCompilerUtil) {
      return z_nq_z(argumentNodes[0]) && z_nq_z(argumentNodes[1]);
    }

    bool RewriteOr(z_js_z aCompilerUtil) {
      z_jx_z[] arrayOfNodes;

      arrayOfNodes = new z_jx_z[2];

      if (!this.FirstArgumentIsBlock(aCompilerUtil))
        return false;
      arrayOfNodes[0] = z_jp_z.z_mj_z(z_jx_z.z_mw_z);
      arrayOfNodes[1] = this.argumentNodes[0];
      this.argumentNodes = arrayOfNodes;
      return true;
    }
    /// <summary>
    /// Only a one-argument block whose argument is a variable node can be inlined; otherwise false
    /// keeps the ordinary send.
    /// </summary>
    bool RewriteToDo(z_js_z aCompilerUtil) {
      if (!(this.argumentNodes[this.argumentNodes.Length - 1] is z_jp_z) || this.argumentNodes[this.argumentNodes.Length - 1].z_md_z() != 1 || !this.argumentNodes[this.argumentNodes.Length - 1].z_mz_z().z_nl_z())
        return false;
      z_jx_z first;
      z_jx_z second;
      z_jx_z third;
      z_jx_z wrap;
      z_jx_z incr;

      // With three arguments the step must be an integer literal other than zero, because its sign
      // picks the comparison and a step of 0 would never finish. Without a step, 1 is used and the
      // form becomes to:by:do: (type 12).
      if (this.argumentNodes.Length == 3) {
        incr = this.argumentNodes[1];
        if (!incr.z_nj_z() || incr.z_nk_z().IntGet() == 0)
          return false;
      }
      else {
        incr = compilerUtil.z_kk_z(new Dalsavo.VInteger(1));
      }
      if (this.argumentNodes.Length < 3) {
        this.selector = compilerUtil.z_mh_z(Vm.InternSymbol("to:by:do:"));
        this.messageType = 12;
      }
      wrap = this.argumentNodes[this.argumentNodes.Length - 1];
      first = wrap.z_mz_z();
      third = new z_jo_z(((z_jv_z)first), this.receiver, aCompilerUtil);
      z_jx_z limit = argumentNodes[0];
      z_jx_z piece1;
      // A variable or integer literal limit is read again each time round; any other limit is
      // stored once into a "<name>_dummy_" temporary, whose assignment goes in slot 6.
      if (limit.z_nl_z() || limit.z_nj_z())
        piece1 = z_jx_z.z_mu_z;
      else {
        limit = compilerUtil.z_km_z(first.z_lc_z() + "_dummy_", 0);
        piece1 = new z_jo_z(((z_jv_z)limit), argumentNodes[0], aCompilerUtil);
      }
      z_jx_z extCond;
      System.Collections.ArrayList args1 = new System.Collections.ArrayList();
      args1.Add(limit);
      // A positive step tests index <= limit and a negative one index >= limit; for example 10 to:
      // 1 by: -1 uses >=.
      extCond = new z_jw_z(first, incr.z_lc_z().IntGet() > 0 ? Vm.StdSelectorLe() : Vm.StdSelectorGe(), args1, 0, aCompilerUtil);
      System.Collections.ArrayList argsl = new System.Collections.ArrayList();
      argsl.Add(incr);
      second = new z_jo_z(((z_jv_z)first), new z_jw_z(first, Vm.StdSelectorAdd(), argsl, 0, aCompilerUtil), aCompilerUtil);
      // Slot order is relied on by SizeToDoLoop and EmitToDoLoop: 0 limit, 1 step, 2 block, 3
      // start assignment, 4 loop test, 5 increment, 6 limit setup or z_mu_z.
      this.argumentNodes = new z_jx_z[7];
      this.argumentNodes[0] = limit;
      this.argumentNodes[1] = incr;
      this.argumentNodes[2] = wrap;
      this.argumentNodes[3] = third;
      this.argumentNodes[4] = extCond;
      this.argumentNodes[5] = second;
      this.argumentNodes[6] = piece1;
      return true;
    }
    /// <summary>
    /// The receiver must be a block or the send stays ordinary. Argument-less forms gain an empty
    /// body: type 10 becomes whileTrue: (8) and type 9 becomes whileFalse: (7).
    /// </summary>
    bool RewriteWhile(z_js_z aCompilerUtil) {
      if (!z_nq_z(receiver))
        return false;
      if (this.argumentNodes.Length == 0) {
        argumentNodes = new z_jx_z[1];
        argumentNodes[0] = z_jp_z.z_mj_z(z_jx_z.z_mu_z);
        if (messageType == 10) {
          selector = compilerUtil.z_mh_z(Vm.InternSymbol("whileTrue:"));
          messageType = 8;
        }
        else {
          selector = compilerUtil.z_mh_z(Vm.InternSymbol("whileFalse:"));
          messageType = 7;
        }
        return true;
      }
      else {
        // The returned check is ignored here, so a non-block argument still gives true after the
        // error is raised.
        this.FirstArgumentIsBlock(aCompilerUtil);
        selector = compilerUtil.z_mh_z(messageType == 8 ? Vm.InternSymbol("whileTrue:") : Vm.InternSymbol("whileFalse:"));
        return true;
      }
    }
  }

  ///////////////////////////////////////
  public class z_jy_z : Stack {
    int maxDepth;
    public z_jy_z() {
      this.maxDepth = 0;
    }
    /// <summary>
    /// Every push goes through here so maxDepth stays current; pushing with a call that bypasses
    /// this override would under-report the needed frame depth.
    /// </summary>
    public override void Push(object obj) {
      base.Push(obj);
      this.maxDepth = Math.Max(this.Count, this.maxDepth);
    }
    public void Pop(int n) {
      for (int i = 0; i < n; ++i)
        this.Pop();
    }
    public int Size() {
      return this.maxDepth;
    }
  }
}
