// Namespaces of the toolkit that the program imports but takes nothing from.

namespace SEForms.Events { }
namespace SEForms.Controls { }
namespace SEForms.Drawing { }
namespace SEForms.Skin { }
namespace SEForms.Utils { }
namespace SEForms.Interfaces { }
namespace SEForms.Images { }
namespace SEForms.Connection { }
namespace GuiControlLibrary.Properties { }
