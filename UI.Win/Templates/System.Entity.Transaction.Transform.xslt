<?xml version="1.0" encoding="utf-8"?>
<!-- 组装拆卸单：见 Transaction.xslt -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="Transaction.xslt" />
  <xsl:variable name="caption">组装拆卸单</xsl:variable>
  <xsl:variable name="header" select="'RepertoryName:仓库;'" />
  <xsl:variable name="columns" select="'RowNo:行号;Explanation:产品;Spec:型号规格;PN:批号;Flag:成品/原料;Quantity:数量;Price:单价;Amount:金额;'" />
  <xsl:variable name="totals" select="'Amount:金额;'" />
</xsl:stylesheet>
