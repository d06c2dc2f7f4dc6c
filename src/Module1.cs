internal partial class Module1
{
    /// <summary>
    /// Returns the pointer it receives unchanged. The other Forward and Move helpers in this class
    /// behave the same way: they make no copy, run no check and do no null test, so a null argument
    /// comes back as null.
    /// </summary>
    internal static unsafe Vive.AnnotationIconContainer.AnnotationIconTool** ForwardAnnotationIconToolPtr(Vive.AnnotationIconContainer.AnnotationIconTool** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Swaps the pointer stored at _Val for the one stored at _New_val and returns the previous
    /// value. Both slots are read and written as 8-byte longs, so this depends on 64-bit pointers.
    /// The reads and writes are plain, not interlocked. Example: if *_Val holds A and *_New_val
    /// holds null, *_Val becomes null and A is returned to the caller.
    /// </summary>
    internal static unsafe Vive.AnnotationIconContainer.AnnotationIconTool* ExchangeAnnotationIconToolPtr(Vive.AnnotationIconContainer.AnnotationIconTool** _Val, void** _New_val)
    {
        // The old value is read before the overwrite. If these two steps were swapped, the method
        // would return the new pointer instead of the old one.
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (Vive.AnnotationIconContainer.AnnotationIconTool*)num;
    }
    /// <summary>
    /// Swaps the two pointer slots through a temporary. Only the slots change; the objects they
    /// point at are not touched.
    /// </summary>
    internal static unsafe void SwapRefCountBase(std._Ref_count_base** _Left, std._Ref_count_base** _Right)
    {
        std._Ref_count_base* ptr = *_Left;
        *_Left = *_Right;
        *_Right = ptr;
    }
    internal static unsafe std._Zero_then_variadic_args_t* ForwardZeroThenVariadicArgs(std._Zero_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.hy* ForwardHy(std.hy* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Like the Forward helpers, this returns the same address, so no Vector3d is copied.
    /// </summary>
    internal static unsafe TFM.SSE.Vector3d* MoveVector3d(TFM.SSE.Vector3d* _Val)
    {
        return _Val;
    }
    internal static unsafe std.kn* ForwardKn(std.kn* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.hj* ForwardHj(std.hj* _Arg)
    {
        return _Arg;
    }
    internal static unsafe TFM.SSE.Vector3d* ForwardVector3d(TFM.SSE.Vector3d* _Arg)
    {
        return _Arg;
    }
    internal static unsafe TFM.SSE.Vector3d* ForwardVector3d2(TFM.SSE.Vector3d* _Arg)
    {
        return _Arg;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AlwaysFalse()
    {
        return false;
    }
    internal static unsafe double* ForwardDouble(double* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Returns the address of the smaller value, not a copy of it. _Right wins only when it is
    /// strictly smaller, so ties return _Left. If either value is NaN the comparison is false and
    /// _Left is returned. Examples: 2.0 and 2.0 give _Left; 3.0 and 1.5 give _Right.
    /// </summary>
    internal static unsafe double* MinDouble(double* _Left, double* _Right)
    {
        return (*_Right < *_Left) ? _Right : _Left;
    }
    /// <summary>
    /// Uses the same tie rule as MinDouble, written the other way round. _Left is returned whenever
    /// *_Right &gt;= *_Left, so 7 and 7 give _Left, while 7 and 4 give _Right.
    /// </summary>
    internal static unsafe uint* MinUInt(uint* _Left, uint* _Right)
    {
        return *_Right >= *_Left ? _Left : _Right;
    }
    internal static unsafe uint* ForwardUInt(uint* _Arg)
    {
        return _Arg;
    }
    internal static unsafe char** ForwardCharPtr(char** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Compares the two stored char pointers as addresses, not the text behind them, and returns
    /// the slot holding the higher address. Equal addresses give _Left.
    /// </summary>
    internal static unsafe char** MaxCharPtr(char** _Left, char** _Right)
    {
        return *_Left >= *_Right ? _Left : _Right;
    }
    internal static unsafe char* MoveCharPointer(char* _Val)
    {
        return _Val;
    }
    internal static unsafe SelScnObj** ForwardSelScnObjPtr(SelScnObj** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Stores the value into c through OptionalDoubleAssign, with c reinterpreted as the handle
    /// type that helper takes. It then returns c itself, so the call can be used as an expression.
    /// </summary>
    internal static unsafe std.OptionalDouble* ConstructOptionalDouble(std.OptionalDouble* c, std.in_place_t tag, double* value)
    {
        Module1.OptionalDoubleAssign((std.DoubleOptionalHandle*)c, tag, value);
        return c;
    }
    internal static unsafe std.hv* ForwardHv(std.hv* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Returns the slot holding the larger value, with ties going to _Left. For example, 5 and 5
    /// give _Left, and 5 and 9 give _Right.
    /// </summary>
    internal static unsafe ulong* MaxULong(ulong* _Left, ulong* _Right)
    {
        return *_Left >= *_Right ? _Left : _Right;
    }
    internal static unsafe sbyte** MoveSbytePtr(sbyte** _Val)
    {
        return _Val;
    }
    internal static unsafe sbyte** ForwardSbytePtr(sbyte** _Arg)
    {
        return _Arg;
    }
    internal static unsafe int* ForwardInt(int* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.WideStringObject* MoveWideString(std.WideStringObject* _Val)
    {
        return _Val;
    }
    internal static unsafe std.kn* ForwardKn2(std.kn* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ko* MoveKo(std.ko* _Val)
    {
        return _Val;
    }
    internal static unsafe char** MoveCharPtr(char** _Val)
    {
        return _Val;
    }
    internal static unsafe char** ForwardCharPtr2(char** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Same exchange pattern as ExchangeAnnotationIconToolPtr, applied to Matrix4 slots: the old
    /// pointer comes out, the new one goes in, and both are moved as 8-byte values.
    /// </summary>
    internal static unsafe TFM.Matrix4* ExchangeMatrix4Ptr(TFM.Matrix4** _Val, TFM.Matrix4** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (TFM.Matrix4*)num;
    }
    internal static unsafe TFM.AABoundingBox* ExchangeBoundingBoxPtr(TFM.AABoundingBox** _Val, TFM.AABoundingBox** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (TFM.AABoundingBox*)num;
    }
    internal static unsafe std.Block8K* ForwardBlock8K(std.Block8K* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.Block16A* ForwardBlock16A(std.Block16A* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Vive.ManipulatorScene.Element* ExchangeElementPtr(Vive.ManipulatorScene.Element** _Val, Vive.ManipulatorScene.Element** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (Vive.ManipulatorScene.Element*)num;
    }
    internal static unsafe std.ls* MoveLs(std.ls* _Val)
    {
        return _Val;
    }
    internal static unsafe std.Block8K* ForwardBlock8K2(std.Block8K* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Vive.IManipulator* ExchangeManipulatorPtr(Vive.IManipulator** _Val, Vive.IManipulator** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (Vive.IManipulator*)num;
    }
    internal static unsafe Vive.IVisualElement** ForwardVisualElementPtr(Vive.IVisualElement** _Arg)
    {
        return _Arg;
    }
    internal static unsafe Vive.ManipulatorScene.ManipulatorListner** ForwardManipulatorListenerPtr(Vive.ManipulatorScene.ManipulatorListner** _Arg)
    {
        return _Arg;
    }
    internal static unsafe Vive.IManipulator** ForwardManipulatorPtr(Vive.IManipulator** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.Block16A* ForwardBlock16A2(std.Block16A* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.Block8K* MoveBlock8K(std.Block8K* _Val)
    {
        return _Val;
    }
    internal static unsafe std.Block8K* ForwardBlock8K3(std.Block8K* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ls* MoveLs2(std.ls* _Val)
    {
        return _Val;
    }
    internal static unsafe std.lu* ForwardLu(std.lu* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.lr** MoveLrPtr(std.lr** _Val)
    {
        return _Val;
    }
    internal static unsafe std.lr** ForwardLrPtr(std.lr** _Arg)
    {
        return _Arg;
    }
    internal static unsafe Vive.ManipulatorScene.Element** ForwardElementPtr(Vive.ManipulatorScene.Element** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.Block16A* MoveBlock16A(std.Block16A* _Val)
    {
        return _Val;
    }
    internal static unsafe std.lr** ForwardLrPtr2(std.lr** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// This variant takes the new value as void**, so a slot holding null can be passed in. The
    /// result is the pointer that was stored before the call.
    /// </summary>
    internal static unsafe Vive.ManipulatorScene.Element* ExchangeElementPtrNull(Vive.ManipulatorScene.Element** _Val, void** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (Vive.ManipulatorScene.Element*)num;
    }
    internal static unsafe std.lt* ForwardLt(std.lt* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Vive.IManipulator** ForwardManipulatorPtr2(Vive.IManipulator** _Arg)
    {
        return _Arg;
    }
    internal static unsafe Vive.IManipulator* ExchangeManipulatorPtrNull(Vive.IManipulator** _Val, void** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (Vive.IManipulator*)num;
    }
    internal static unsafe std.WideStringObject* MoveWideString2(std.WideStringObject* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// The body is empty, so calling this placement form frees nothing and touches neither
    /// argument.
    /// </summary>
    internal unsafe static void delete(void* A_0, void* A_1, f.__clr_placement_new_t A_2)
    {
    }
    internal static unsafe a.ak* ForwardAk(a.ak* _Arg)
    {
        return _Arg;
    }
    internal static unsafe a.ae* ForwardAe(a.ae* _Arg)
    {
        return _Arg;
    }
    internal static unsafe a.ag* ForwardAg(a.ag* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.lw* ForwardLw(std.lw* _Arg)
    {
        return _Arg;
    }
    internal static unsafe sbyte** ForwardSbytePtr2(sbyte** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Maps a numeric command id to its display title from the string resources. Ids 100105 to
    /// 100114 share one scenario label and append the number id minus 100104, so 100105 gives "#1"
    /// and 100114 gives "#10". Ids 100118 and 100119 both give the StartScene text. Id 100120, and
    /// any id not listed, gives an empty string.
    /// </summary>
    internal static string GetCommandTitle(int commandID)
    {
        switch (commandID)
        {
            case 100102:
                return Vive.Strings.GetString("VRCommand_Stop");
            case 100103:
                return Vive.Strings.GetString("VRCommand_SetObjectForLeftController");
            case 100104:
                return Vive.Strings.GetString("VRCommand_SetObjectForRightController");
            case 100105:
                return Vive.Strings.GetString("VRCommand_Scenario") + " #1";
            case 100106:
                return Vive.Strings.GetString("VRCommand_Scenario") + " #2";
            case 100107:
                return Vive.Strings.GetString("VRCommand_Scenario") + " #3";
            case 100108:
                return Vive.Strings.GetString("VRCommand_Scenario") + " #4";
            case 100109:
                return Vive.Strings.GetString("VRCommand_Scenario") + " #5";
            case 100110:
                return Vive.Strings.GetString("VRCommand_Scenario") + " #6";
            case 100111:
                return Vive.Strings.GetString("VRCommand_Scenario") + " #7";
            case 100112:
                return Vive.Strings.GetString("VRCommand_Scenario") + " #8";
            case 100113:
                return Vive.Strings.GetString("VRCommand_Scenario") + " #9";
            case 100114:
                return Vive.Strings.GetString("VRCommand_Scenario") + " #10";
            case 100115:
                return Vive.Strings.GetString("VRCommand_Settings");
            case 100116:
                return Vive.Strings.GetString("VRCommand_ResetSettings");
            case 100117:
                return Vive.Strings.GetString("VRCommand_LoadVRSettings");
            case 100118:
                return Vive.Strings.GetString("VRCommand_StartScene");
            case 100119:
                return Vive.Strings.GetString("VRCommand_StartScene");
            // The default arm sits before case 100121, but the order of arms in a C# switch does
            // not affect matching, so 100121 still returns the help text.
            default:
                return "";
            case 100121:
                return Vive.Strings.GetString("VRCommand_HelpInfo");
        }
    }
    /// <summary>
    /// Gives the fixed, non-localized name of a command. For each of the eleven listed commands,
    /// GetCommandByName(GetCommandName(c)) returns c. Any other enum value throws.
    /// </summary>
    internal static string GetCommandName(Vive.Command c)
    {
        switch (c)
        {
            default:
                throw new System.Exception("Unknown command");
            case Vive.Command.Move:
                return "Move";
            case Vive.Command.PickUp:
                return "PickUp";
            case Vive.Command.Transformation:
                return "Transformation";
            case Vive.Command.RunAction:
                return "RunAction";
            case Vive.Command.Teleport:
                return "Teleport";
            case Vive.Command.Section:
                return "Section";
            case Vive.Command.Navigation:
                return "Navigation";
            case Vive.Command.Manipulator:
                return "Manipulator";
            case Vive.Command.ShowHide:
                return "ShowHide";
            case Vive.Command.Measuring:
                return "Measuring";
            case Vive.Command.Annotation:
                return "Annotation";
        }
    }
    /// <summary>
    /// Accepts only the exact, case-sensitive names that GetCommandName produces. Inputs such as
    /// "move" or " Move" throw. A null input also throws, because it matches none of the == tests
    /// and so differs from "ShowHide".
    /// </summary>
    internal static Vive.Command GetCommandByName(string c)
    {
        if (c == "Move")
        {
            return Vive.Command.Move;
        }
        if (c == "Teleport")
        {
            return Vive.Command.Teleport;
        }
        if (c == "Navigation")
        {
            return Vive.Command.Navigation;
        }
        if (c == "Manipulator")
        {
            return Vive.Command.Manipulator;
        }
        if (c == "RunAction")
        {
            return Vive.Command.RunAction;
        }
        if (c == "Section")
        {
            return Vive.Command.Section;
        }
        if (c == "Transformation")
        {
            return Vive.Command.Transformation;
        }
        if (c == "PickUp")
        {
            return Vive.Command.PickUp;
        }
        if (c == "Measuring")
        {
            return Vive.Command.Measuring;
        }
        if (c == "Annotation")
        {
            return Vive.Command.Annotation;
        }
        // ShowHide is the last name checked, so the only way past this test without throwing is
        // the exact string "ShowHide".
        if (c != "ShowHide")
        {
            throw new System.Exception("Unknown command");
        }
        return Vive.Command.ShowHide;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReadRgbColor(System.Xml.XmlReader reader, int* color)
    {
        int found = 1;
        *color = 0;
        string attribute = reader.GetAttribute("r");
        if (attribute != null)
        {
            *color |= (System.Convert.ToInt32(attribute) & 255) << 16;
            found = 2;
        }
        string attribute2 = reader.GetAttribute("g");
        if (attribute2 != null)
        {
            *color |= (System.Convert.ToInt32(attribute2) & 255) << 8;
            found <<= 1;
        }
        string attribute3 = reader.GetAttribute("b");
        if (attribute3 != null)
        {
            *color |= System.Convert.ToInt32(attribute3) & 255;
            found <<= 1;
        }
        // Example: r=255, g=128, b=0 produces 0xFF8000 and returns true.
        return found == 8;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReadColorRef(System.Xml.XmlReader reader, int* color)
    {
        int found = 1;
        int blue = 0;
        int green = 0;
        int red = 0;
        string attribute = reader.GetAttribute("r");
        if (attribute != null)
        {
            red = System.Convert.ToInt32(attribute) & 255;
            found = 2;
        }
        string attribute2 = reader.GetAttribute("g");
        if (attribute2 != null)
        {
            green = System.Convert.ToInt32(attribute2) & 255;
            found <<= 1;
        }
        string attribute3 = reader.GetAttribute("b");
        if (attribute3 != null)
        {
            blue = System.Convert.ToInt32(attribute3) & 255;
            found <<= 1;
        }
        *color = (green << 8) | (blue << 16) | red;
        return found == 8;
    }
    /// <summary>
    /// Copies a managed string into the wide string object one UTF-16 unit at a time. The
    /// terminator is written at index text.Length before the loop starts. The loop then stores each
    /// character through the pointer that GetCharAt returns for index i. An empty string gets only
    /// the write at index 0.
    /// </summary>
    internal static unsafe void CopyToWideString(string text, std.WideStringObject* wStr)
    {
        Module1.SetCharAt(wStr, (ulong)text.Length, '\0');
        for (int i = 0; i < text.Length; i++)
        {
            *Module1.GetCharAt(wStr, (ulong)i) = text[i];
        }
    }
    /// <summary>
    /// Narrow counterpart of CopyToWideString. The zero is set at index text.Length first, then
    /// each char is cast to sbyte, which keeps only its low 8 bits. ASCII text copies unchanged.
    /// 'é' (233) is stored as -23, and U+0410 keeps only 0x10.
    /// </summary>
    internal static unsafe void CopyToNarrowString(string text, std.NativeBlock* str)
    {
        Module1.SetStringCharAt(str, (ulong)text.Length, 0);
        for (int i = 0; i < text.Length; i++)
        {
            *Module1.GetStringPointer(str, (ulong)i) = (sbyte)text[i];
        }
    }
    /// <summary>
    /// Names the three light modes stored as 0, 1 and 2. Any other value also reads back as "Auto",
    /// so by name it cannot be told apart from 0.
    /// </summary>
    internal static string GetLightModeName(sbyte mode)
    {
        switch (mode)
        {
            case 0:
                return "Auto";
            case 1:
                return "SceneLightOnly";
            case 2:
                return "AddCameraLight";
            default:
                return "Auto";
        }
    }
    /// <summary>
    /// The inverse of GetLightModeName, built from that method's own strings so the two stay in
    /// step. An unknown name returns 0, the same value as "Auto". CompareTo is culture-aware and
    /// case-sensitive, so "auto" does not match. A null str throws, because CompareTo is called on
    /// it.
    /// </summary>
    internal static sbyte GetLightModeByName(string str)
    {
        if (str.CompareTo(Module1.GetLightModeName(0)) == 0)
        {
            return 0;
        }
        if (str.CompareTo(Module1.GetLightModeName(1)) == 0)
        {
            return 1;
        }
        if (str.CompareTo(Module1.GetLightModeName(2)) != 0)
        {
            return 0;
        }
        return 2;
    }
    /// <summary>
    /// Releases the stream by treating its handle as a HandleMT and passing it to ReleaseHandleMT.
    /// The cast only reinterprets the pointer; nothing is converted.
    /// </summary>
    internal static unsafe void ReleaseStream(std.StreamHandle* c)
    {
        Module1.ReleaseHandleMT((std.HandleMT*)(c));
    }
    /// <summary>
    /// Looks up a resource by a null-terminated wide id and copies the text into outString. If the
    /// lookup gives null or an empty string, outString is left exactly as it was, so callers keep
    /// its previous contents rather than getting an empty string.
    /// </summary>
    internal unsafe static void GetResourceStringAsStdWStringManaged(char* resId, std.WideStringObject* outString)
    {
        string text = Vive.Strings.GetString(new string(resId));
        if (!string.IsNullOrEmpty(text))
        {
            Module1.CopyToWideString(text, outString);
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ShowMessageBox(string mesResId, MessageType messageType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool title)
    {
        if (messageType != MessageType.mtInformation)
        {
            if (messageType != MessageType.mtWarning)
            {
                if (messageType == MessageType.mtError)
                {
                    string caption;
                    if (title)
                    {
                        caption = Vive.Strings.GetString("VRError");
                    }
                    else
                    {
                        caption = "";
                    }
                    System.Windows.Forms.MessageBox.Show(Vive.Strings.GetString(mesResId), caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            else
            {
                string caption;
                if (title)
                {
                    caption = Vive.Strings.GetString("VRWarning");
                }
                else
                {
                    caption = "";
                }
                System.Windows.Forms.MessageBox.Show(Vive.Strings.GetString(mesResId), caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
        else
        {
            string caption;
            if (title)
            {
                caption = Vive.Strings.GetString("VRInfo");
            }
            else
            {
                caption = "";
            }
            System.Windows.Forms.MessageBox.Show(Vive.Strings.GetString(mesResId), caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool ShowMessageBoxManaged(char* mesResId, MessageType messageType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool title)
    {
        // new string(char*) reads up to the first null char, so mesResId must be null-terminated.
        return Module1.ShowMessageBox(new string(mesResId), messageType, title);
    }
    /// <summary>
    /// Opens a color picker seeded with the button's current back color, and writes the chosen
    /// color back only when the user clicks OK; Cancel leaves the button unchanged. sender must be
    /// a Button, or the cast throws InvalidCastException before any dialog appears.
    /// </summary>
    internal static void OnColorButtonClick(object sender, System.EventArgs e)
    {
        System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
        colorDialog.Color = ((System.Windows.Forms.Button)sender).BackColor;
        colorDialog.AllowFullOpen = true;
        colorDialog.AnyColor = true;
        colorDialog.SolidColorOnly = false;
        colorDialog.FullOpen = true;
        if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            ((System.Windows.Forms.Button)sender).BackColor = colorDialog.Color;
        }
    }
    /// <summary>
    /// Localized counterpart of GetCommandName for the same eleven commands. The resource keys do
    /// not follow the enum names one to one; for example, PickUp uses TakeObject. Any other value
    /// throws.
    /// </summary>
    internal static string GetStringForCommand(Vive.Command c)
    {
        switch (c)
        {
            default:
                throw new System.Exception("Unknown command");
            case Vive.Command.Move:
                return Vive.Strings.GetString("VRControllerCommand_Move");
            case Vive.Command.PickUp:
                return Vive.Strings.GetString("VRControllerCommand_TakeObject");
            case Vive.Command.Transformation:
                return Vive.Strings.GetString("VRControllerCommand_ObjectTransformation");
            case Vive.Command.RunAction:
                return Vive.Strings.GetString("VRControllerCommand_Action");
            case Vive.Command.Teleport:
                return Vive.Strings.GetString("VRControllerCommand_Teleport");
            case Vive.Command.Section:
                return Vive.Strings.GetString("VRControllerCommand_DoSection");
            case Vive.Command.Navigation:
                return Vive.Strings.GetString("VRControllerCommand_Navigation");
            case Vive.Command.Manipulator:
                return Vive.Strings.GetString("VRControllerCommand_WorkWithManipulators");
            case Vive.Command.ShowHide:
                return Vive.Strings.GetString("VRControllerCommand_ShowHide");
            case Vive.Command.Measuring:
                return Vive.Strings.GetString("VRControllerCommand_MeasureDistance");
            case Vive.Command.Annotation:
                return Vive.Strings.GetString("VRControllerCommand_Annotation");
        }
    }
    internal unsafe static void ReloadSettingsIfChanged(LoadMenuOptions* c)
    {
        string settingsPath = Module1.GetSettingsPath(c);
        System.IO.FileInfo fileInfo = new System.IO.FileInfo(settingsPath);
        // The file's write time is stored as ToBinary in the first 8 bytes of the options block.
        // Any difference, older or newer, triggers a reload. The stamp is updated only after the
        // read succeeds, so a throwing read is retried on the next call. A missing file is not
        // read, and the settings already read stay.
        if (fileInfo.Exists && fileInfo.LastWriteTime.ToBinary() != *(long*)(c))
        {
            Module1.ReadLoadMenuOptions(System.Xml.XmlReader.Create(settingsPath));
            *(long*)(c) = fileInfo.LastWriteTime.ToBinary();
        }
    }
    /// <summary>
    /// Reads the settings file if it exists, records its write time in the first 8 bytes of c, and
    /// returns c itself.
    /// </summary>
    internal unsafe static LoadMenuOptions* InitLoadMenuOptions(LoadMenuOptions* c)
    {
        string settingsPath = Module1.GetSettingsPath(c);
        System.IO.FileInfo fileInfo = new System.IO.FileInfo(settingsPath);
        // A missing file leaves the stored stamp as it was, and nothing is read. The next
        // ReloadSettingsIfChanged call reads the file once it is there.
        if (fileInfo.Exists)
        {
            Module1.ReadLoadMenuOptions(System.Xml.XmlReader.Create(settingsPath));
            *(long*)(c) = fileInfo.LastWriteTime.ToBinary();
        }
        return c;
    }
    /// <summary>
    /// Handles a camera menu item. It finds the camera whose display name equals the item text,
    /// makes that camera the only selection, then starts VR for the document. Matching is exact and
    /// the first equal name wins, so of two cameras with the same name only the first can be
    /// picked. If nothing matches, it returns without starting anything.
    /// </summary>
    internal unsafe static void CameraClicked(object sender, System.EventArgs args)
    {
        System.Windows.Forms.ToolStripItem toolStripItem = (System.Windows.Forms.ToolStripItem)sender;
        TFlex.Model.Document activeDocument = TFlex.Application.ActiveDocument;
        bool found = false;
        foreach (TFlex.Model.ModelObject camera in activeDocument.Cameras)
        {
            if (string.Equals(camera.DisplayName, toolStripItem.Text))
            {
                activeDocument.Selection.DeselectAll();
                activeDocument.Selection.Select(camera);
                found = true;
                break;
            }
        }
        if (!found)
        {
            return;
        }
        // The owning menu's name picks the start path. A menu named StartVRSceneMenu starts
        // through StartViveSceneToVR; any other owner, or no owner, starts through StartVive.
        // CreateCameraContextMenu sets that name from its name argument.
        if (toolStripItem.Owner != null && toolStripItem.Owner.Name == "StartVRSceneMenu")
        {
            // Settings are refreshed from disk before the start, so edits to the settings file
            // since the last check apply to this launch.
            Module1.ReloadSettingsIfChanged(Module1.GetLoadMenuOptions());
            // The native pointer comes from the active document at click time. That may not be the
            // document the menu was built from.
            System.IntPtr documentPtr = TFlex.Container.Manager.GetDocumentPtr(activeDocument);
            Module1.StartViveSceneToVR((CTfw32Doc*)((void*)documentPtr));
        }
        else
        {
            Module1.ReloadSettingsIfChanged(Module1.GetLoadMenuOptions());
            System.IntPtr documentPtr2 = TFlex.Container.Manager.GetDocumentPtr(activeDocument);
            Module1.StartVive((CTfw32Doc*)((void*)documentPtr2));
        }
    }
    /// <summary>
    /// Handles the item shown when a document has no cameras. It adds a perspective camera inside
    /// one BeginChanges/EndChanges pair, then selects the camera and starts VR the same way
    /// CameraClicked does.
    /// </summary>
    internal static unsafe void CreateCamera(object sender, System.EventArgs args)
    {
        TFlex.Model.Document activeDocument = TFlex.Application.ActiveDocument;
        activeDocument.BeginChanges(Vive.Strings.GetString("VR_CreateCameraForVR"));
        TFlex.Model.Model3D.PerspectiveCamera perspectiveCamera = new TFlex.Model.Model3D.PerspectiveCamera(activeDocument);
        TFlex.Model.Model3D.TransformationGroup transformationGroup = perspectiveCamera.Transformations.AddBaseTransfGroup();
        // The base group rotates the camera 90 degrees about X first, then -90 degrees about Y.
        transformationGroup.AddRotateTransf(TFlex.Model.Model3D.TransformationCoordinate.X, new TFlex.Model.Parameter(90.0));
        transformationGroup.AddRotateTransf(TFlex.Model.Model3D.TransformationCoordinate.Y, new TFlex.Model.Parameter(-90.0));
        perspectiveCamera.Name = Vive.Strings.GetString("VR_CameraName");
        activeDocument.EndChanges(true);
        activeDocument.Selection.DeselectAll();
        // The camera count checked after the change block serves as the success test. With no
        // camera in the document, the error box is shown and VR is not started.
        if (activeDocument.Cameras.Count > 0u)
        {
            // The new camera is regenerated before it is selected and handed on.
            perspectiveCamera.Regenerate(false);
            activeDocument.Selection.Select(perspectiveCamera);
            System.Windows.Forms.ToolStripItem toolStripItem = (System.Windows.Forms.ToolStripItem)sender;
            if (toolStripItem.Owner != null && toolStripItem.Owner.Name == "StartVRSceneMenu")
            {
                Module1.ReloadSettingsIfChanged(Module1.GetLoadMenuOptions());
                System.IntPtr documentPtr = TFlex.Container.Manager.GetDocumentPtr(activeDocument);
                Module1.StartViveSceneToVR((CTfw32Doc*)((void*)documentPtr));
            }
            else
            {
                Module1.ReloadSettingsIfChanged(Module1.GetLoadMenuOptions());
                System.IntPtr documentPtr2 = TFlex.Container.Manager.GetDocumentPtr(activeDocument);
                Module1.StartVive((CTfw32Doc*)((void*)documentPtr2));
            }
        }
        else
        {
            // Shows the VR_CreateCameraFailed text with the error icon and the VRError caption.
            Module1.ShowMessageBox("VR_CreateCameraFailed", MessageType.mtError, true);
        }
    }
    /// <summary>
    /// Builds a context menu with one item per camera, each labelled with its display name and
    /// wired to CameraClicked. If the document has no cameras, the menu holds a single create item
    /// wired to CreateCamera instead. name becomes the menu's Name, which both handlers read
    /// through the item's Owner to choose the start path.
    /// </summary>
    internal static System.Windows.Forms.ContextMenuStrip CreateCameraContextMenu(TFlex.Model.Document document, string name)
    {
        System.Windows.Forms.ContextMenuStrip contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
        contextMenuStrip.Name = name;
        foreach (TFlex.Model.ModelObject camera in document.Cameras)
        {
            string displayName = camera.DisplayName;
            System.Windows.Forms.ToolStripItem toolStripItem = contextMenuStrip.Items.Add(displayName);
            toolStripItem.Click += new System.EventHandler(Module1.CameraClicked);
        }
        if (contextMenuStrip.Items.Count == 0)
        {
            System.Windows.Forms.ToolStripItem toolStripItem = contextMenuStrip.Items.Add(Vive.Strings.GetString("VR_CreateCamera"));
            toolStripItem.Click += new System.EventHandler(Module1.CreateCamera);
        }
        return contextMenuStrip;
    }
    /// <summary>
    /// Widens and heightens the form's direct child controls so their text fits. It also keeps *w
    /// and *h as running maxima, starting from whatever values the caller put there. The dictionary
    /// gives per-control flags: -1 skips the control, bit 4 stops widening, bit 1 keeps the width
    /// out of *w, and bit 2 stops height growth. A control missing from the dictionary, or a null
    /// dictionary, uses 0. A null Graphics returns at once and changes nothing.
    /// </summary>
    internal static unsafe void AdjustFormControlSizes(System.Drawing.Graphics cg, System.Windows.Forms.Form parentControl, int* w, int* h, System.Collections.Generic.Dictionary<System.Windows.Forms.Control, int> exclusionOptionDictionary)
    {
        if (cg == null)
        {
            return;
        }
        foreach (System.Windows.Forms.Control control in parentControl.Controls)
        {
            int options = 0;
            if (exclusionOptionDictionary != null)
            {
                if (!exclusionOptionDictionary.TryGetValue(control, out options))
                {
                    options = 0;
                }
                else if (options == -1)
                {
                    // -1 has every bit set, so it is tested on its own before the bit checks
                    // below.
                    continue;
                }
            }
            System.Drawing.Font font = control.Font;
            string text = control.Text;
            // Width padding is 5 for most controls and 30 for check boxes. Example: text measured
            // 62.7 wide truncates to 62, so a 60-wide label grows to 67, and a check box grows to
            // 92.
            int padding = 5;
            if (control is System.Windows.Forms.CheckBox)
            {
                padding = 30;
            }
            if ((options & 4) == 0 && control.Width < (int)cg.MeasureString(text, font).Width + padding)
            {
                control.Width = (int)cg.MeasureString(text, font).Width + padding;
            }
            // *w is compared after any widening, so it takes the control's new width.
            if ((options & 1) == 0 && control.Width > *w)
            {
                *w = control.Width;
            }
            // *h is raised only inside this branch, so a control whose height already fits never
            // adds to *h. For example, a 20-high control with text measured 18 high stays as it is
            // and leaves *h untouched.
            if ((options & 2) == 0 && cg.MeasureString(text, font).Height > control.Height)
            {
                control.Height = (int)cg.MeasureString(text, font).Height;
                if (control.Height > *h)
                {
                    *h = control.Height;
                }
            }
        }
    }
    /// <summary>
    /// Applies the same sizing rules and flags as AdjustFormControlSizes to the direct children of
    /// a group box. Neither method visits controls nested deeper.
    /// </summary>
    internal unsafe static void AdjustGroupBoxControlSizes(System.Drawing.Graphics cg, System.Windows.Forms.GroupBox parentControl, int* w, int* h, System.Collections.Generic.Dictionary<System.Windows.Forms.Control, int> exclusionOptionDictionary)
    {
        if (cg == null)
        {
            return;
        }
        foreach (System.Windows.Forms.Control control in parentControl.Controls)
        {
            int options = 0;
            if (exclusionOptionDictionary != null)
            {
                if (!exclusionOptionDictionary.TryGetValue(control, out options))
                {
                    options = 0;
                }
                else if (options == -1)
                {
                    continue;
                }
            }
            System.Drawing.Font font = control.Font;
            string text = control.Text;
            int padding = 5;
            if (control is System.Windows.Forms.CheckBox)
            {
                padding = 30;
            }
            if ((options & 4) == 0 && control.Width < (int)cg.MeasureString(text, font).Width + padding)
            {
                control.Width = (int)cg.MeasureString(text, font).Width + padding;
            }
            if ((options & 1) == 0 && control.Width > *w)
            {
                *w = control.Width;
            }
            if ((options & 2) == 0 && cg.MeasureString(text, font).Height > control.Height)
            {
                control.Height = (int)cg.MeasureString(text, font).Height;
                if (control.Height > *h)
                {
                    *h = control.Height;
                }
            }
        }
    }
    internal static unsafe std.mu* MoveMu(std.mu* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Same exchange pattern: the old 8-byte slot value is returned and the new one is stored in
    /// its place.
    /// </summary>
    internal static unsafe std.mw* ExchangeMwPtr(std.mw** _Val, std.mw** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (std.mw*)num;
    }
    internal static unsafe std.my* MoveMy(std.my* _Val)
    {
        return _Val;
    }
    internal static unsafe std.Block8D* ForwardBlock8D(std.Block8D* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.mw** ForwardMwPtr(std.mw** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// This variant takes the new value as void**, so a null slot can be swapped in.
    /// </summary>
    internal static unsafe std.mw* ExchangeMwPtrNull(std.mw** _Val, void** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (std.mw*)num;
    }
    internal static unsafe std.mw** MoveMwPtr(std.mw** _Val)
    {
        return _Val;
    }
    internal static unsafe std.mw** ForwardMwPtr2(std.mw** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.mu* MoveMu2(std.mu* _Val)
    {
        return _Val;
    }
    internal static unsafe std.piecewise_construct_t* ForwardPiecewiseConstruct(std.piecewise_construct_t* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.fz* ForwardFz(std.fz* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.hv* ForwardHv2(std.hv* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.kg* MoveKg(std.kg* _Val)
    {
        return _Val;
    }
    internal static unsafe sbyte** ForwardSbytePtr3(sbyte** _Arg)
    {
        return _Arg;
    }
    internal unsafe static void delete(void* A_0, void* A_1, i.__clr_placement_new_t A_2)
    {
    }
    /// <summary>
    /// Copies brn into brd and touches no other state.
    /// </summary>
    internal static unsafe void ResetStaticState()
    {
        Module1.brd = Module1.brn;
    }
    internal static unsafe int* ForwardInt2(int* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Releases c through ReleaseObject, then frees its 8 bytes only when bit 0 of A_0 is set. So
    /// A_0 of 1 or 3 releases and frees, while 0 or 2 releases only. The pointer is returned in
    /// both cases, so after a freeing call the caller must not use it.
    /// </summary>
    internal static unsafe void* DestroyObjectHandle(ATL.ObjectHandle* c, uint A_0)
    {
        Module1.ReleaseObject(c);
        if ((A_0 & 1) != 0U)
        {
            Module1.delete(c, 8UL);
        }
        return c;
    }
    internal static unsafe int** ForwardIntPtr(int** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.kn* ForwardKn3(std.kn* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ch* ForwardCh(std.ch* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ci* ForwardCi(std.ci* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.hj* ForwardHj2(std.hj* _Arg)
    {
        return _Arg;
    }
    internal static unsafe d.RenderModelMesh* ForwardRenderModelMesh(d.RenderModelMesh* _Arg)
    {
        return _Arg;
    }
    internal static unsafe d.RenderModelMesh* ForwardRenderModelMesh2(d.RenderModelMesh* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.nh* ForwardNh(std.nh* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Exchange for Envelope slots: the previous pointer is returned and the value read from
    /// _New_val is stored in its place.
    /// </summary>
    internal static unsafe TFM.Envelope* ExchangeEnvelopePtrNull(TFM.Envelope** _Val, void** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (TFM.Envelope*)num;
    }
    internal static unsafe std.ni* ForwardNi(std.ni* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Same exchange for Vector3 slots, with the same 8-byte read and write.
    /// </summary>
    internal static unsafe TFM.Vector3* ExchangeVector3PtrNull(TFM.Vector3** _Val, void** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (TFM.Vector3*)num;
    }
    internal static unsafe std.hj* ForwardHj3(std.hj* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.nh* ForwardNh2(std.nh* _Arg)
    {
        return _Arg;
    }
    internal static unsafe TFM.Envelope** ForwardEnvelopePtr(TFM.Envelope** _Arg)
    {
        return _Arg;
    }
}
