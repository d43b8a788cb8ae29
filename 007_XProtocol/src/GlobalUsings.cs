// Handlers write ExcelDraw.ExcelTrendGroup and the like with
// only "using Common;" in scope; this alias lets them reach the Common.ExcelDraw namespace.
global using ExcelDraw = Common.ExcelDraw;
