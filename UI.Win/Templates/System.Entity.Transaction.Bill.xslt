<?xml version="1.0" encoding="utf-8"?>
<!-- 往来账单：见 Transaction.xslt -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:import href="Transaction.xslt" />
  <xsl:variable name="caption">往来账单</xsl:variable>
  <xsl:variable name="header" select="'CompanyName:往来单位;CurrencyName:货币;'" />
  <xsl:variable name="columns" select="'RowNo:行号;Explanation:交易单据;AMT:应结金额;WriteOff:已结金额;Net:未结金额;Amount:本次金额;Mem:备注;'" />
  <xsl:variable name="totals" select="'Amount:金额;'" />
</xsl:stylesheet>
