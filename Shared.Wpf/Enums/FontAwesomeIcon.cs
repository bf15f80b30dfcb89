using Shared.Wpf.Attributes;

namespace Shared.Wpf.Enums;

/// <summary>
/// Values are implicit and follow declaration order, so inserting a member renumbers every member
/// after it. Glyphs are looked up by member name, and a member without an Icon attribute yields an
/// empty string.
/// </summary>
public enum FontAwesomeIcon
{
    [Icon("\uF021")]
    ArrowsRotate,

    [Icon("\uE2E1")]
    ArrowTurnDownLeft,

    [Icon("\uF04A")] // fa-backward (Solid) U+F04A
    Backward,

    [Icon("\uF049")] // fa-backward-fast (Solid) U+F049
    BackwardFast,

    [Icon("\uF048")] // fa-backward-step (Solid) U+F048
    BackwardStep,

    [Icon("\uF0D7")] // fa-caret-down (Solid) U+F0D7
    CaretDown,

    [Icon("\uF0D9")] // fa-caret-left (Solid) U+F0D9
    CaretLeft,

    [Icon("\uF0DA")] // fa-caret-right (Solid) U+F0DA
    CaretRight,

    [Icon("\uF0D8")] // fa-caret-up (Solid) U+F0D8
    CaretUp,

    [Icon("\uF00C")] // fa-check (Solid) U+F00C
    Check,

    [Icon("\uF323")] // fa-chevrons-left (Solid) U+F323
    ChevronsLeft,

    [Icon("\uF053")] // chevron-left (Solid) U+F053
    ChevronLeft,

    [Icon("\uF054")] // chevron-right (Solid) U+F054
    ChevronRight,

    [Icon("\uF324")] // fa-chevrons-right (Solid) U+F324
    ChevronsRight,

    [Icon("\uF058")] // fa-circle-check (Solid) U+F058
    CircleCheck,

    [Icon("\uF06A")] // fa-circle-exclamation (Solid) U+F06A
    CircleExclamation,

    [Icon("\uF059")] // fa-circle-question (Solid) U+F059
    CircleQuestion,

    [Icon("\uF057")] // fa-circle-xmark (Solid) U+F057
    CircleXmark,

    [Icon("\uF55A")] // fa-delete-left (Solid) U+F55A
    DeleteLeft,

    [Icon("\uF04E")] // fa-forward (Solid) U+F04E
    Forward,

    [Icon("\uF050")] // fa-forward-fast (Solid) U+F050
    ForwardFast,

    [Icon("\uF051")] // fa-forward-step (Solid) U+F051
    ForwardStep,

    [Icon("\uF866")] // fa-font-case (Solid) U+F866
    FontCase,

    [Icon("\uF03A")] // fa-list (Solid) U+F03A
    List,

    [Icon("\uF0CA")] // fa-list-ul (Solid) U+F0CA
    ListUl,

    [Icon("\uF002")] // fa-magnifying-glass (Solid) U+F002
    MagnifyingGlass,

    [Icon("\uF044")] // fa-pen-to-square (Regular) U+F044
    PenToSquare,

    /// <summary>
    /// Unlike the others, this is the ordinary '+' character rather than a code point in the
    /// private-use range U+E000–U+F8FF.
    /// </summary>
    [Icon("+")]
    Plus,

    [Icon("\uE2B4")] // fa-trash-can-xmark (Solid) U+E2B4
    TrashXmark,

    [Icon("\uF071")] // fa-triangle-exclamation (Solid) U+F071
    TriangleExclamation,

    [Icon("\uF357")]
    Up,

    [Icon("\uF00D")] // fa-xmark (Solid) U+F00D
    Xmark,

    [Icon("\uE59B")] // fa-xmark-large (Solid) U+E59B
    XmarkLarge,
}
