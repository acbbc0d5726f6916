// Other names the files use for the map, its marks and attribute definitions.
global using Cell = App.AreaRecord;
global using Element = App.CellMark;
global using Item = App.AttributeDefinition;
