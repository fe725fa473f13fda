<?xml version="1.0" encoding="utf-8"?>
<!-- 采购单 / 采购退货单 / 销售单 / 销售退货单：见 Transaction.xslt -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="Transaction.xslt" />
  <xsl:variable name="caption">
    <xsl:choose>
      <xsl:when test="contains(/*/*[local-name()='Namespace'], '.PR')">采购退货单</xsl:when>
      <xsl:when test="contains(/*/*[local-name()='Namespace'], '.SD')">销售单</xsl:when>
      <xsl:when test="contains(/*/*[local-name()='Namespace'], '.SR')">销售退货单</xsl:when>
      <xsl:otherwise>采购单</xsl:otherwise>
    </xsl:choose>
  </xsl:variable>
  <xsl:variable name="header" select="'CompanyName:往来单位;RepertoryName:仓库;CurrencyName:货币;'" />
  <xsl:variable name="columns" select="'RowNo:行号;Explanation:产品;Spec:型号规格;PN:批号;Quantity:数量;Price:单价;Amount:金额;'" />
  <xsl:variable name="totals" select="'Quantity:数量;Amount:金额;'" />
</xsl:stylesheet>
