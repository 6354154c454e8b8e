// The racing kit's namespace: UpgradePageHandler imports it and calls nothing from it.
namespace RGSK { }
